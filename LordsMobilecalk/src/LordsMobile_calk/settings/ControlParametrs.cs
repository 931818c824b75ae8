using Xamarin.Forms;

namespace LordsMobile_calk.settings
{
    public static class ControlParametrs
    {
        //[Main Panel's]
        public static Color _contentBackgroundColor = Color.FromHex("#0a0a0b");
        //[UI Controls
        //colors   
        //btns
        public static Color colorContentButtons = Color.FromHex("#171717");
        public static Color colorTextButton = Color.White;
        //[borders : undefined]
        public static Color colorBorderPanels = Color.FromHex("#26295A");
        public static int sizeBorderButton = 0;
        public static Color colorBorderButton = Color.FromHex("#A79258");
        //text
        public static Color _contentTextColor = Color.White;
        public static int textSizeUIControls = 13;
        public static string _contentTypeText = "Times New Roman";
        //[UI Element's - Special Setup
        //border
        public static Thickness SizeBorder = new Thickness(1);
        public static Color ColorBorderActiveElemetn = Color.Green;
        //name app(in left topping angle)
        public static Color colorTextNameApp = Color.FromHex("#F4C800");
        //UI control btns(circle in left bottom angle)
        public static Color BackcolorBtnUI = Color.FromHex("#B8860B");
        public static Color colorTextBtnUI = Color.White;
        //colours text
        public static Color colorTextDifferenceLVLAdd = Color.FromHex("#00FF00");
        public static Color colorTextDifferenceLVLUsual = _contentTextColor;
        public static Color colorTextMaxLVL = Color.FromHex("#FFCC00");
        //colours btn add new research
        public static Color colorBtnActiveAddLVL = Color.Yellow;
        public static Color colorBtnUsualAddLVL = Color.Gray;
        //resoruse's data research
        public static Color colorTextResourseDataExists = _contentBackgroundColor;
        public static Color colorTextResourseDataNotExists = Color.Red;

        //border in lines results
        public static Color colorBorderLine = Color.Yellow;
    }
}
