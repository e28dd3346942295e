// Stand-in for the generated resource class of MvvmCross.Binding.Droid (MvvmCross.Binding.Droid.Resource): the ids of the library's
// resources, which the application's Resource.UpdateIdValues() overwrites with its own.
namespace MvvmCross.Binding.Droid
{
    public partial class Resource
    {
        /// <summary>
        /// The nested classes here keep default public constructors, unlike Xamarin.Android's
        /// generated resource classes, which give each a private constructor so none can be
        /// instantiated.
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

        public partial class Id
        {
            public static int MvvmCrossTagId = 2131034112;

            public static int MvxBindingTagUnique = 2131034113;

            static Id()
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
