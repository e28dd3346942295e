// Stand-in for the generated resource class of MvvmCross.Dialog.Droid (MvvmCross.Dialog.Droid.Resource): the ids of the library's
// resources, which the application's Resource.UpdateIdValues() overwrites with its own.
namespace MvvmCross.Dialog.Droid
{
    public partial class Resource
    {
        /// <summary>
        /// The nested classes here keep default public constructors, while Xamarin.Android's
        /// generated resource classes declare a private one in each, so code cannot instantiate
        /// them.
        /// </summary>
        static Resource()
        {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }

        public partial class Attribute
        {
            public static int MvxBind = 2130771968;

            public static int MvxDropDownItemTemplate = 2130771972;

            public static int MvxGroupItemTemplate = 2130771973;

            public static int MvxItemTemplate = 2130771971;

            public static int MvxLang = 2130771969;

            public static int MvxSource = 2130771974;

            public static int MvxTemplate = 2130771970;

            static Attribute()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
        }

        public partial class Drawable
        {
            public static int dialog_disclosure = 2130837760;

            public static int dialog_expander_ic_minimized = 2130837761;

            public static int dialog_icon = 2130837762;

            public static int dialog_spinner_default_holo_dark = 2130837763;

            public static int dialog_spinner_default_holo_light = 2130837764;

            static Drawable()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
        }

        public partial class Id
        {
            public static int MvvmCrossTagId = 2131034112;

            public static int MvxBindingTagUnique = 2131034113;

            public static int dialog_BoolField = 2131034368;

            public static int dialog_Button = 2131034369;

            public static int dialog_DisclosureField = 2131034370;

            public static int dialog_HtmlField = 2131034371;

            public static int dialog_ImageLeft = 2131034372;

            public static int dialog_ImageRight = 2131034373;

            public static int dialog_LabelField = 2131034374;

            public static int dialog_LabelPercentageField = 2131034375;

            public static int dialog_LabelSubtextField = 2131034376;

            public static int dialog_Panel = 2131034377;

            public static int dialog_RadioButtonList = 2131034378;

            public static int dialog_SliderField = 2131034379;

            public static int dialog_Spinner = 2131034380;

            public static int dialog_ValueField = 2131034381;

            public static int iFormFieldValue = 2131034382;

            static Id()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
        }

        public partial class Layout
        {
            public static int dialog_achievements = 2130903296;

            public static int dialog_boolfieldleft = 2130903297;

            public static int dialog_boolfieldright = 2130903298;

            public static int dialog_boolfieldsubleft = 2130903299;

            public static int dialog_boolfieldsubright = 2130903300;

            public static int dialog_button = 2130903301;

            public static int dialog_datefield = 2130903302;

            public static int dialog_fieldsetlabel = 2130903303;

            public static int dialog_floatimage = 2130903304;

            public static int dialog_html = 2130903305;

            public static int dialog_labeldisclosure = 2130903306;

            public static int dialog_labelfieldbelow = 2130903307;

            public static int dialog_labelfieldright = 2130903308;

            public static int dialog_multiline_labelfieldbelow = 2130903309;

            public static int dialog_onofffieldright = 2130903310;

            public static int dialog_panel = 2130903311;

            public static int dialog_root = 2130903312;

            public static int dialog_selectlist = 2130903313;

            public static int dialog_selectlistfield = 2130903314;

            public static int dialog_textarea = 2130903315;

            public static int dialog_textfieldbelow = 2130903316;

            public static int dialog_textfieldright = 2130903317;

            static Layout()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
        }

        public partial class Styleable
        {
            public static int[] MvxBinding = new int[] { 2130771968, 2130771969 };

            public static int MvxBinding_MvxBind = 0;

            public static int MvxBinding_MvxLang = 1;

            public static int[] MvxControl = new int[] { 2130771970 };

            public static int MvxControl_MvxTemplate = 0;

            public static int[] MvxExpandableListView = new int[] { 2130771973 };

            public static int MvxExpandableListView_MvxGroupItemTemplate = 0;

            public static int[] MvxImageView = new int[] { 2130771974 };

            public static int MvxImageView_MvxSource = 0;

            public static int[] MvxListView = new int[] { 2130771971, 2130771972 };

            public static int MvxListView_MvxDropDownItemTemplate = 1;

            public static int MvxListView_MvxItemTemplate = 0;

            static Styleable()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
        }
    }
}
