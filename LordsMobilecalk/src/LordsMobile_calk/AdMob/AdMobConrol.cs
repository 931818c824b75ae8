/*
 * A Xamarin.Forms view whose only state is the bindable string AdUnitId, kept in the
 * BindableProperty store, so it can be set from code, XAML or a binding.
 */
using LordsMobile_calk.settings;
using Xamarin.Forms;


namespace LordsMobile_calk.AdMob
{
    public class AdMobConrol : View
    {
        //Устанавливает контентную часть баннера
        public string AdUnitId
        {
            get { return (string)GetValue(AdUnitIdProperty); }
            set { SetValue(AdUnitIdProperty, value); }
        }

        /// <summary>
        /// Registered under the name "AdUnitId", so a view that never sets it reads string.Empty
        /// rather than null.
        /// </summary>
        public static readonly BindableProperty AdUnitIdProperty =
            BindableProperty.Create(
                propertyName: "AdUnitId",
                returnType: typeof(string),
                declaringType: typeof(AdMobConrol),
                defaultValue: string.Empty);
    }
}
