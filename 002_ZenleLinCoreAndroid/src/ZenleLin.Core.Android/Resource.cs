#pragma warning disable 1591

namespace ZenleLin.Core.Android
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public Resource()
		{
		}
		
		public class Animation
		{
			
			// aapt resource value: 0x7f040000
			public static int rotate = 2130968576;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public class Attribute
		{
			
			// aapt resource value: 0x7f010000
			public static int MvxBind = 2130771968;
			
			// aapt resource value: 0x7f010004
			public static int MvxDropDownItemTemplate = 2130771972;
			
			// aapt resource value: 0x7f010005
			public static int MvxGroupItemTemplate = 2130771973;
			
			// aapt resource value: 0x7f010003
			public static int MvxItemTemplate = 2130771971;
			
			// aapt resource value: 0x7f010001
			public static int MvxLang = 2130771969;
			
			// aapt resource value: 0x7f010006
			public static int MvxSource = 2130771974;
			
			// aapt resource value: 0x7f010002
			public static int MvxTemplate = 2130771970;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Color
		{
			
			// aapt resource value: 0x7f050003
			public static int refresh_fourth_color = 2131165187;
			
			// aapt resource value: 0x7f050000
			public static int refresh_primary_color = 2131165184;
			
			// aapt resource value: 0x7f050001
			public static int refresh_secondary_color = 2131165185;
			
			// aapt resource value: 0x7f050002
			public static int refresh_tertiary_color = 2131165186;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public static int BackArrow = 2130837504;
			
			// aapt resource value: 0x7f020001
			public static int black_cursor = 2130837505;
			
			// aapt resource value: 0x7f020002
			public static int CheckBoxChecked = 2130837506;
			
			// aapt resource value: 0x7f020003
			public static int CheckBoxUnchecked = 2130837507;
			
			// aapt resource value: 0x7f020004
			public static int ClearIcon = 2130837508;
			
			// aapt resource value: 0x7f020005
			public static int cursor = 2130837509;
			
			// aapt resource value: 0x7f020006
			public static int dogear = 2130837510;
			
			// aapt resource value: 0x7f020007
			public static int EditTextBackground = 2130837511;
			
			// aapt resource value: 0x7f020008
			public static int ElementBackground = 2130837512;
			
			// aapt resource value: 0x7f020009
			public static int FullListBottomBorder = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public static int FullListMiddleCell = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public static int FullListTopBorder = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public static int LauncherMenuBackground = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public static int LeftButtonBackground = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public static int ListBottomBorder = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public static int menu = 2130837519;
			
			// aapt resource value: 0x7f020010
			public static int NavArrow = 2130837520;
			
			// aapt resource value: 0x7f020011
			public static int NoConnection = 2130837521;
			
			// aapt resource value: 0x7f020012
			public static int RightButtonBackground = 2130837522;
			
			// aapt resource value: 0x7f020013
			public static int SpinnerBackground = 2130837523;
			
			// aapt resource value: 0x7f020014
			public static int SpinnerItemBackground = 2130837524;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public class Id
		{
			
			// aapt resource value: 0x7f030000
			public static int MvvmCrossTagId = 2131034112;
			
			// aapt resource value: 0x7f030001
			public static int MvxBindingTagUnique = 2131034113;
			
			// aapt resource value: 0x7f030002
			public static int contentFrame = 2131034114;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f060000
			public static int QuaralinTextView = 2130903040;
			
			// aapt resource value: 0x7f060001
			public static int zxingscanneractivitylayout = 2130903041;
			
			// aapt resource value: 0x7f060002
			public static int zxingscannerfragmentlayout = 2130903042;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f070002
			public static int ApplicationName = 2131099650;
			
			// aapt resource value: 0x7f070001
			public static int Hello = 2131099649;
			
			// aapt resource value: 0x7f070000
			public static int library_name = 2131099648;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public class Style
		{
			
			// aapt resource value: 0x7f080000
			public static int MyCustomTheme = 2131230720;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public class Styleable
		{
			
			// aapt resource value: { 0x7f010000, 0x7f010001 }
			public static int[] MvxBinding = new int[] {
				2130771968,
				2130771969};
			
			// aapt resource value: 0
			public static int MvxBinding_MvxBind = 0;
			
			// aapt resource value: 1
			public static int MvxBinding_MvxLang = 1;
			
			// aapt resource value: { 0x7f010002 }
			public static int[] MvxControl = new int[] {
				2130771970};
			
			// aapt resource value: 0
			public static int MvxControl_MvxTemplate = 0;
			
			// aapt resource value: { 0x7f010005 }
			public static int[] MvxExpandableListView = new int[] {
				2130771973};
			
			// aapt resource value: 0
			public static int MvxExpandableListView_MvxGroupItemTemplate = 0;
			
			// aapt resource value: { 0x7f010006 }
			public static int[] MvxImageView = new int[] {
				2130771974};
			
			// aapt resource value: 0
			public static int MvxImageView_MvxSource = 0;
			
			// aapt resource value: { 0x7f010003, 0x7f010004 }
			public static int[] MvxListView = new int[] {
				2130771971,
				2130771972};
			
			// aapt resource value: 1
			public static int MvxListView_MvxDropDownItemTemplate = 1;
			
			// aapt resource value: 0
			public static int MvxListView_MvxItemTemplate = 0;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
