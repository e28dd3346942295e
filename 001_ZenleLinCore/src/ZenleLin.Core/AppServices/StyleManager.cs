/*
 * Holds the app's visual constants: a small ARGB color type and a lazily created StyleManager that
 * exposes icon glyph strings, font family and size choices, colors and layout sizes. Nearly every
 * property returns either a private field initialised from literals or a fixed enum value, so
 * apart from the public icon fields nothing changes after construction. Colors are built only
 * through ColorFromARGB, which fills the byte and the 0 to 1 float channels together so the two
 * forms stay consistent.
 */
using ZenleLin.Core.DeviceServices;

namespace ZenleLin.Core.AppServices
{
    /// <summary>
    /// ARGB color whose setters are private, so outside code can read a color but not change it;
    /// shared instances handed out by StyleManager therefore cannot be altered by a caller.
    /// </summary>
    public class Color
    {
        /// <summary>
        /// A color made here has every channel at zero; only ColorFromARGB sets values.
        /// </summary>
        public Color()
        {

        }

        public byte A { get; private set; }
        public byte R { get; private set; }
        public byte G { get; private set; }
        public byte B { get; private set; }

        /// <summary>
        /// Float channels are the byte channels scaled into the range 0 to 1, so a byte of 73
        /// becomes 73 / 255 ≈ 0.286.
        /// </summary>
        public float fA { get; private set; }
        public float fR { get; private set; }
        public float fG { get; private set; }
        public float fB { get; private set; }

        public string Hex
        {
            // Two lowercase hex digits per channel in A, R, G, B order, so ColorFromARGB(255, 0,
            // 73, 105) gives #ff004969.
            get { return string.Format("#{0:x2}{1:x2}{2:x2}{3:x2}", A, R, G, B); }
        }

        public long HexNumber
        {
            // Packs the channels into one number by shifting each byte into its own 8-bit slot;
            // for ColorFromARGB(64, 0, 74, 97) that is 0x40004A61.
            get { return A << 24 | R << 16 | G << 8 | B; }
        }

        public static Color ColorFromARGB(byte a, byte r, byte g, byte b)
        {
            // This is the only place channels are assigned, which keeps each float equal to its
            // byte divided by 255.
            Color c = new Color { A = a, R = r, G = g, B = b, fA = a / 255.0f, fR = r / 255.0f, fG = g / 255.0f, fB = b / 255.0f };
            return c;
        }
    }

    public class StyleManager
    {
        private static StyleManager _instance;

        /// <summary>
        /// Icon glyphs are one-character strings. As assigned here, no two icons share a character,
        /// so a new icon needs a character that is not already listed. These are public mutable
        /// fields, so a change made through Instance is seen by every later reader of that
        /// instance.
        /// </summary>
        public string PMIcon = "a";
        public string WRIcon = "b";
        public string RSIcon = "c";
        public string RUIcon = "d";
        public string WUIcon = "e";
        public string WIIcon = "f";
        public string SIIcon = "g";
        public string WrenchIcon = "h";
        public string TicketIcon = "k";
        public string LocationIcon = "l";
        public string TagIcon = "m";
        public string CalendarIcon = "n";
        public string ClipboardIcon = "o";
        public string ListIcon = "p";
        public string FileIcon = "q";
        public string FileListIcon = "r";
        public string FileListUncheckIcon = "s";
        public string FileListCheckIcon = "t";
        public string FileCheckmarkIcon = "u";
        public string FileEditIcon = "v";
        public string PrinterIcon = "w";
        public string UserRemoveIcon = "x";
        public string UserAddIcon = "y";
        public string UserSearchIcon = "z";
        public string SearchIcon = "A";
        public string ButtonSearchIcon = "B";
        public string ButtonHelpIcon = "C";
        public string ButtonAddIcon = "D";        
        public string NavIcon = "E";
        public string PlusIcon = "F";

        public string BackIcon = "G";
        public string ForwardIcon = "H";
        public string GridIcon = "I";
        
        public string ButtonCloseIcon = "J";
        public string ButtonPauseIcon = "K";
        public string WarningDarkIcon = "L";
        public string WarningLightIcon = "M";
        public string CalculatorIcon = "N";
        public string PhoneIcon = "O";
        public string PencilIcon = "Q";
        public string BeaconIcon = "R";
        public string ContainerIcon = "S";
        public string CheckmarkIcon = "T";

        public string BarcodeIcon = "U";
        public string DeliveryToIcon = "V";
        public string DeliveryFromIcon = "W";
        public string HourglassIcon = "X";
        public string StopwatchIcon = "Y";
        public string InboxIcon = "Z";
        public string CheckboxNoIcon = "!";
        public string CheckboxYesIcon = "@";
        public string RadioNoIcon = "#";
        public string RadioYesIcon = "$";
        public string FireIcon = "%";
        public string QRCodeIcon = "^";

        public string EllipsesIcon = "[";

        public string FilterIcon = ":";

        public string NoConnectionIcon = ";";
        public string LightBulbIcon = "(";
       

        /// <summary>
        /// The constructor is public, so separate instances can exist, each with its own copy of
        /// the icon fields; only the one held by Instance is shared.
        /// </summary>
        public StyleManager()
        {
          
        }

        public string DefaultBackgroundImageName
        {
            get { return _defaultBackgroundImageName; }
        }

        public Color DefaultBackgroundColor
        {
            get { return _defaultBackgroundColor; }
        }

        /// <summary>
        /// Created on the first read and reused after that; the null check decides whether a new
        /// instance is made.
        /// </summary>
        public static StyleManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new StyleManager();
                return _instance;
            }
        }

        public double SizeCardMargin
        {
            get { return _cardMargins; }
        }

        public double CornerRadius
        {
            get { return _cornerRadius; }
        }

        /// <summary>
        /// Only four distinct values exist: Regular, Medium, Bold and IconFont, numbered 0 to 3.
        /// Every other name is an alias, so Semibold equals Medium, and Light and Italic equal
        /// Regular. Because aliases share a value, a switch cannot list both an alias and its
        /// target, and converting a value back to a name may give either name.
        /// </summary>
        public enum AppFontFamily { Regular, Medium, Bold, IconFont, Icon = IconFont, FontAwesome = IconFont, Semibold = Medium, SourceSansSemibold = Medium, SourceSansRegular = Regular, Light = Regular, Italic = Regular };
        /// <summary>
        /// Seven distinct sizes run from XXLarge (0) down to XXSmall (6), and the rest are aliases:
        /// Body and CardValue are both Medium (3), and Caption is XSmall (5). Aliases compare
        /// equal, so code cannot tell them apart.
        /// </summary>
        public enum AppFonts { XXLarge, XLarge, Large, Medium, Small, XSmall, XXSmall, Heading = Large, Header = Large, AMDocsBold32 = XLarge, Base = Medium, Body = Medium, Normal = Medium, H4 = Medium, CardValue = Medium, LabelResultValue = Medium, LabelResultAlarm = Medium, DescriptionValue = Medium, Label = Small, CardCaptionBold = Small, LabelResultCaption = Small, DescriptionCaption = Small, Caption = XSmall, Update = XSmall }

        /// <summary>
        /// These font accessors return fixed enum values rather than fields, so changing one means
        /// editing the getter itself.
        /// </summary>
        public AppFontFamily FontFamilyRegular
        {
            get { return AppFontFamily.Regular; }
        }

        public AppFontFamily FontFamilyMedium
        {
            get { return AppFontFamily.Medium; }
        }

        public AppFontFamily FontFamilyBold
        {
            get { return AppFontFamily.Bold; }
        }

        public AppFontFamily FontFamilyIconFont
        {
            get { return AppFontFamily.IconFont; }
        }

        /// <summary>
        /// Titles and menu section titles use Large; value, label, button and menu text all use
        /// Medium; section titles and notes use Small.
        /// </summary>
        public AppFonts FontSizeTitle
        {
            get { return AppFonts.Large; }
        }

        public AppFonts FontSizeValue
        {
            get { return AppFonts.Medium; }
        }

        public AppFonts FontSizeLabel
        {
            get { return AppFonts.Medium; }
        }

        public AppFonts FontSizeSectionTitle
        {
            get { return AppFonts.Small; }
        }

        public AppFonts FontSizeMenuSectionTitle
        {
            get { return AppFonts.Large; }
        }

        public AppFonts FontSizeNotes
        {
            get { return AppFonts.Small; }
        }

        public AppFonts FontSizeButton
        {
            get { return AppFonts.Medium; }
        }

        public AppFonts FontSizeMenu
        {
            get { return AppFonts.Medium; }
        }

        /// <summary>
        /// Color accessors return the same shared instance on every call, which cannot be modified
        /// from outside because Color has no public setters.
        /// </summary>
        public Color ColorDarkBlue
        {
            get { return _colorDarkBlue; }
        }


        public Color ColorMenuBackground
        {
            get { return _menuBackgroundColor; }
        }

        public Color ColorSearchBackground
        {
            get { return _statusBarColor; }
        }

        public Color ColorMenuForeground
        {
            get { return _menuForegroundColor; }
        }

        public Color ColorMenuTitle
        {
            get { return _menuTitleColor; }
        }

        public Color ColorSubMenuTitle
        {
            get { return _menuSubTitleColor; }
        }

        public double SizeMenuHeight
        {
            get { return _sizeMenuOption; }
        }

        public double SizeMenuSectionHeaderHeight
        {
            get { return _sizeMenuSectionHeaderHeight; }

        }
        public Color ColorSectionHeader
        {
            get { return _sectionHeaderColor; }

        }

        public Color ColorStatusBar
        {
            get { return _statusBarColor; }

        }

        public Color ColorHeaderTitle
        {
            get { return _headerColorTitle; }

        }

  
        public Color ColorTint
        {
            get { return _tintColor; }
        }

        public Color ColorRowHighlight
        {
            get { return _colorRowHight; }
        }

        public Color ColorTintContrast
        {
            get { return _tintContrast; }
        }

        public Color ColorHeader
        {
            get { return _headerBackgroundColor; }
        }

        public Color ColorHeaderIconTint
        {
            get { return _headerColorIconTint; }
        }

        public Color ColorHeader2
        {
            get { return _headerBackgroundColor2; }
        }

        public Color ColorBackground
        {
            get { return _backgroundColor; }
        }

        public Color ColorPageBackground
        {
            get { return _pageBackgroundColor; }
        }

        public Color ColorSectionBackground
        {
            get { return _sectionBackgroundColor; }
        }

        public Color ColorSectionBackgroundNonTransparent
        {
            get { return _sectionBackgroundColorNonTransparent; }
        }

        public Color ColorForeground
        {
            get { return _foregroundColor; }
        }

        public Color ColorLightForeground
        {
            get { return _foregroundLightColor; }
        }

        public Color ColorTextEntry
        {
            get { return _colorTextEntry; }
        }

        public Color ColorForegroundSubtle
        {
            get { return _foregroundColorSubtle; }
        }

        public Color ColorButtonForeground
        {
            get { return _buttonForegroundColor; }
        }

        public Color ColorNavBarContent
        {
            get { return _navBarContentColor; }
        }

        public Color ColorLabel
        {
            get { return _labelColor; }
        }

        public Color ColorBorder
        {
            get { return _borderColor; }
        }

        public double SizeHeader
        {
            get { return _sizeHeader; }
        }

        public Color ColorTabBackground
        {
            get { return _colorTabBackground; }
        }

        public Color ColorSyncStatusBackground
        {
            get { return _colorSyncStatusBackground; }
        }

        public Color ColorSyncStatusBackgroundNoConnection
        {
            get { return _colorSyncStatusBackgroundNoConnection; }
        }

        public Color ColorSyncStatusForeground
        {
            get { return _colorSyncStatusForground; }
        }

        public Color ColorTabIconEnabled
        {
            get { return _colorTabIconEnabled; }
        }

        public Color ColorTabIconDisabled
        {
            get { return _colorTabIconDisabled; }
        }

        public Color ColorTabActiveBorder
        {
            get { return _colorTabActiveBorder; }
        }

        public Color ColorTabActiveBackground
        {
            get { return _colorTabActiveBackground; }
        }


        public double SizeLineRowHeight
        {
            get { return _lineRowHeight; }
        }
        public double SizeDoubleLineRowHeight
        {
            get { return _doubleLineRowHeight; }
        }

        public double SizeCaptionWidth
        {
            get { return _captionWidth; }
        }

        public double SizeSideMargin
        {
            get { return _sizeSideMargin; }
        }

        public double SizeTabHeight
        {
            get { return _sizeTabHeight; }
        }

        /// <summary>
        /// Unlike the other sizes, this value is a literal in the getter, not a field.
        /// </summary>
        public double MarginTop
        {
            get { return 6; }
        }

        /// <summary>
        /// The fields below are set once at construction from literal values and are never
        /// reassigned in this class.
        /// </summary>
        private Color _colorDarkBlue = Color.ColorFromARGB(255, 0, 73, 105);

        /// <summary>
        /// Layout sizes are plain doubles, and each one is returned unchanged by a single getter
        /// above.
        /// </summary>
        private double _lineRowHeight = 32.5;
        private double _doubleLineRowHeight = 56;
        private double _captionWidth = 100;
        private double _sizeHeader = 64;
        private double _sizeSideMargin = 7.5;
        private double _cornerRadius = 5;
        private double _cardMargins = 7.5;
        private double _sizeTabHeight = 60;

        private string _defaultBackgroundImageName = "BackgroundImage";
        /// <summary>
        /// An alpha of 255 is fully opaque; every color field here uses it except the disabled tab
        /// icon.
        /// </summary>
        private Color _defaultBackgroundColor = Color.ColorFromARGB(255, 2, 74, 149);

        private Color _menuBackgroundColor = Color.ColorFromARGB(255, 45, 45, 50);
        private Color _menuForegroundColor = Color.ColorFromARGB(255, 193, 196, 205);
        private Color _menuTitleColor = Color.ColorFromARGB(255, 0, 175, 223);
        private Color _menuSubTitleColor = Color.ColorFromARGB(255, 0, 175, 223);
        private Color _headerBackgroundColor = Color.ColorFromARGB(255, 0, 173, 221);

        /// <summary>
        /// Heights returned by SizeMenuHeight and SizeMenuSectionHeaderHeight.
        /// </summary>
        private double _sizeMenuOption = 35;
        private double _sizeMenuSectionHeaderHeight = 45;

        /// <summary>
        /// Color does not override equality, so colors with equal channels, such as this white and
        /// the tint contrast, are separate objects; to test two colors for equality, compare their
        /// channels or Hex rather than the references.
        /// </summary>
        private Color _backgroundColor = Color.ColorFromARGB(255, 255, 255, 255);
        private Color _sectionBackgroundColor = Color.ColorFromARGB(255, 237, 242, 248);
        private Color _sectionBackgroundColorNonTransparent = Color.ColorFromARGB(255, 232, 232, 240);
        private Color _pageBackgroundColor = Color.ColorFromARGB(255, 0, 173, 221);
        private Color _headerBackgroundColor2 = Color.ColorFromARGB(255, 220, 220, 220);
        private Color _tintColor = Color.ColorFromARGB(255, 0, 173, 221);
        private Color _tintContrast = Color.ColorFromARGB(255, 255, 255, 255);
        private Color _labelColor = Color.ColorFromARGB(255, 113, 116, 125);
        private Color _foregroundLightColor = Color.ColorFromARGB(255, 255, 255, 255);
        private Color _foregroundColor = Color.ColorFromARGB(255, 45, 45, 50);
        private Color _borderColor = Color.ColorFromARGB(255, 184, 189, 204);
        private Color _colorTextEntry = Color.ColorFromARGB(255, 0, 0, 0);
       
        private Color _buttonForegroundColor = Color.ColorFromARGB(255, 1, 121, 255);

        private Color _headerColorTitle = Color.ColorFromARGB(255, 255, 255, 255);
        private Color _headerColorIconTint = Color.ColorFromARGB(255, 255, 255, 255);
        private Color _sectionHeaderColor = Color.ColorFromARGB(255, 113, 116, 125);
        private Color _statusBarColor = Color.ColorFromARGB(255, 240, 240, 240);

        private Color _colorRowHight = Color.ColorFromARGB(255, 245, 245, 245);

        private Color _foregroundColorSubtle = Color.ColorFromARGB(255, 200, 200, 200);

        private Color _colorTabBackground = Color.ColorFromARGB(255, 0, 173, 221);
        private Color _colorSyncStatusBackground = Color.ColorFromARGB(255, 0, 173, 221);
        private Color _colorSyncStatusBackgroundNoConnection = Color.ColorFromARGB(255, 127, 0, 0);
        private Color _colorSyncStatusForground = Color.ColorFromARGB(255, 255, 255, 255);
        private Color _colorSearchBackground = Color.ColorFromARGB(255, 0, 73, 105);
        private Color _colorTabActiveBackground = Color.ColorFromARGB(255, 0, 74, 92);

        private Color _colorTabActiveBorder = Color.ColorFromARGB(255, 255, 255, 255);
        /// <summary>
        /// An alpha of 64 gives fA = 64 / 255 ≈ 0.251, so this color is only about a quarter
        /// opaque.
        /// </summary>
        private Color _colorTabIconDisabled = Color.ColorFromARGB(64, 0, 74, 97);
        private Color _colorTabIconEnabled = Color.ColorFromARGB(255, 255, 255, 255);
    
        private Color _navBarContentColor = Color.ColorFromARGB(255, 255, 255, 255);

    }
}
