/*
 * A centred label whose text, "РЕКЛАМА", is Russian for "advertisement". Its font, text colour and
 * size come from the shared ControlParametrs values. The two constructors set the same properties
 * and differ only in background: the parameterless one uses ControlParametrs.colorBorderPanels,
 * and the other uses the colour passed in.
 */
using LordsMobile_calk.settings;
using Xamarin.Forms;

namespace LordsMobile_calk.AdMob
{
    public class LabelForBanner : Label
    {
        public LabelForBanner()
        {
            Text = "РЕКЛАМА";
            FontFamily = ControlParametrs._contentTypeText;
            TextColor = ControlParametrs._contentTextColor;
            // The label is drawn five points smaller than the shared control text size, so a base
            // size of 20 gives 15.
            FontSize = ControlParametrs.textSizeUIControls - 5;
            BackgroundColor = ControlParametrs.colorBorderPanels;
            VerticalTextAlignment = TextAlignment.Center;
            HorizontalTextAlignment = TextAlignment.Center;
        }

        public LabelForBanner(Color backColor)
        {
            Text = "РЕКЛАМА";
            FontFamily = ControlParametrs._contentTypeText;
            TextColor = ControlParametrs._contentTextColor;
            FontSize = ControlParametrs.textSizeUIControls - 5;
            BackgroundColor = backColor;
            VerticalTextAlignment = TextAlignment.Center;
            HorizontalTextAlignment = TextAlignment.Center;
        }
    }
}
