/*
 * Exposes the app's user-facing strings as static read-only properties, each of which passes a
 * fixed lookup key and an English text to LanguageManager.Instance.Resolve and returns whatever
 * that call returns. The class holds no fields and caches nothing, so every read does a fresh
 * lookup through the shared LanguageManager instance, and any change in that manager's state shows
 * up on the next read. Keys are grouped by prefix (About_, Activation_, Login_, Sync_ and so on).
 * In all but three properties the key equals the property name, and the three that differ are
 * noted where they occur. Callers need no instance and no setup call in this class.
 */
using ZenleLin.Core.Utils;

namespace ZenleLin.Core.Resources
{
    /// <summary>
    /// All members are static getters and the class keeps no state, so strings are read as
    /// LanguageResources.SomeName without creating an object.
    /// </summary>
    public class LanguageResources
    {
        /// <summary>
        /// The constructor is public and empty; an instance gives access to nothing the static
        /// properties do not already provide.
        /// </summary>
        public LanguageResources()
        {
        }

        /// <summary>
        /// Every getter below follows this pattern. The first argument is the key handed to
        /// Resolve, the second is the English text written here, and the getter returns Resolve's
        /// result unchanged. Editing only the English text leaves the key, and so any per-language
        /// entry under it, untouched. Renaming the key string makes the getter look up a different
        /// entry.
        /// </summary>
        public static string About_CurrentWebAddress
        {
            get { return LanguageManager.Instance.Resolve("About_CurrentWebAddress", "Connected To"); }
        }

        public static string About_DeviceId
        {
            get { return LanguageManager.Instance.Resolve("About_DeviceId", "Device ID"); }
        }

        /// <summary>
        /// About_Form_Title and Login_About carry the same English text, "About", under separate
        /// keys, so the two can resolve to different strings in another language.
        /// </summary>
        public static string About_Form_Title
        {
            get { return LanguageManager.Instance.Resolve("About_Form_Title", "About"); }
        }

        public static string About_LoggedInAs
        {
            get { return LanguageManager.Instance.Resolve("About_LoggedInAs", "Logged In As"); }
        }

        /// <summary>
        /// The property name and key say Deactivate while the English text is "Reset". Because
        /// lookup goes by the key, a translation for this menu item must be filed under
        /// About_Menu_Deactivate, whatever the visible wording is.
        /// </summary>
        public static string About_Menu_Deactivate
        {
            get { return LanguageManager.Instance.Resolve("About_Menu_Deactivate", "Reset"); }
        }

        public static string About_OS_Version
        {
            get { return LanguageManager.Instance.Resolve("About_OS_Version", "Device OS Version"); }
        }

        /// <summary>
        /// The English text here is a phone number, not a label. It goes through the same key
        /// lookup as the labels, so a language entry under About_Phone can replace it per language.
        /// </summary>
        public static string About_Phone
        {
            get { return LanguageManager.Instance.Resolve("About_Phone", "555-010-0100 x2"); }
        }

        /// <summary>
        /// About_Scanner_Firmware and About_Scanner_Model are separate keys with separate English
        /// texts, so each is looked up on its own.
        /// </summary>
        public static string About_Scanner_Firmware
        {
            get { return LanguageManager.Instance.Resolve("About_Scanner_Firmware", "Scanner Firmware"); }
        }

        public static string About_Scanner_Model
        {
            get { return LanguageManager.Instance.Resolve("About_Scanner_Model", "Scanner Model"); }
        }

        /// <summary>
        /// About_SiteId and Common_Site both carry "Site" under different keys, so changing one
        /// entry does not change the other.
        /// </summary>
        public static string About_SiteId
        {
            get { return LanguageManager.Instance.Resolve("About_SiteId", "Site"); }
        }

        public static string About_IPAddress
        {
            get { return LanguageManager.Instance.Resolve("About_IPAddress", "IP Address"); }
        }

        /// <summary>
        /// The key is About_TextSupport, spelled as in the property name, and its English text is
        /// the label for the support phone shown by About_Phone.
        /// </summary>
        public static string About_TextSupport
        {
            get { return LanguageManager.Instance.Resolve("About_TextSupport", "Tech Support Phone"); }
        }

        /// <summary>
        /// About_Version_Label and Splash_Version both carry "Version" under separate keys, so the
        /// About screen and the splash screen can word it differently.
        /// </summary>
        public static string About_Version_Label
        {
            get { return LanguageManager.Instance.Resolve("About_Version_Label", "Version"); }
        }

        /// <summary>
        /// Like About_Phone, this entry holds a contact value, a web address, instead of label
        /// text. About_Web_Label below carries the label that goes with it.
        /// </summary>
        public static string About_Web
        {
            get { return LanguageManager.Instance.Resolve("About_Web", "http://www.vendor.example/support"); }
        }

        public static string About_Web_Label
        {
            get { return LanguageManager.Instance.Resolve("About_Web_Label", "Tech Support Web Portal"); }
        }

        /// <summary>
        /// Activation_Activating and Activation_Verify_Btn both use the verb "verify" in English,
        /// while the button key Activation_Activation_Btn carries "Activate". The three keys are
        /// independent.
        /// </summary>
        public static string Activation_Activating
        {
            get { return LanguageManager.Instance.Resolve("Activation_Activating", "Verifying"); }
        }

        /// <summary>
        /// Activation_Activation_Btn and Activation_PageName both carry "Activate" under different
        /// keys, so a language can word the button and the page name differently.
        /// </summary>
        public static string Activation_Activation_Btn
        {
            get { return LanguageManager.Instance.Resolve("Activation_Activation_Btn", "Activate"); }
        }

        public static string Activation_Verify_Btn
        {
            get { return LanguageManager.Instance.Resolve("Activation_Verify_Btn", "Verify"); }
        }

        public static string Activation_Code
        {
            get { return LanguageManager.Instance.Resolve("Activation_Code", "Passcode"); }
        }

        /// <summary>
        /// Activation_Code_Missing and the other *_Missing texts follow the form "&lt;field&gt; is
        /// a required field." The casing is kept exactly as written in each key, for example
        /// Activation_CustomerId for the label but Activation_CustomerID_Missing for the error, so
        /// translation entries must use each spelling as it stands.
        /// </summary>
        public static string Activation_Code_Missing
        {
            get { return LanguageManager.Instance.Resolve("Activation_Code_Missing", "Passcode is a required field."); }
        }

        /// <summary>
        /// The _WM entries in this file (Activation_Code_WM, Activation_CustomerId_WM,
        /// Activation_Email_WM, Activation_SiteId_WM, Activation_URL_WM, Login_Password_WM,
        /// Login_UserID_WM) carry short lowercase "enter ..." texts, unlike the capitalised labels
        /// beside them.
        /// </summary>
        public static string Activation_Code_WM
        {
            get { return LanguageManager.Instance.Resolve("Activation_Code_WM", "enter code"); }
        }

        public static string Activation_CustomerId
        {
            get { return LanguageManager.Instance.Resolve("Activation_CustomerId", "Customer ID"); }
        }

        public static string Activation_CustomerID_Missing
        {
            get { return LanguageManager.Instance.Resolve("Activation_CustomerID_Missing", "Customer ID is a required field."); }
        }

        public static string Activation_CustomerId_WM
        {
            get { return LanguageManager.Instance.Resolve("Activation_CustomerId_WM", "enter customer id"); }
        }

        public static string Activation_Email
        {
            get { return LanguageManager.Instance.Resolve("Activation_Email", "Email"); }
        }

        public static string Activation_Email_WM
        {
            get { return LanguageManager.Instance.Resolve("Activation_Email_WM", "enter email"); }
        }

        /// <summary>
        /// The key keeps the spelling EnterCrendentials exactly as in the property name, so an
        /// entry under any other spelling is a different key. The English text starts with a
        /// lowercase "or" and reads as a phrase, not a standalone sentence.
        /// </summary>
        public static string Activation_EnterCrendentials
        {
            get { return LanguageManager.Instance.Resolve("Activation_EnterCrendentials", "or Enter activation credentials"); }
        }

        /// <summary>
        /// The English title is "Configuration", not a word based on the key prefix, which shows
        /// that the key and the displayed text are independent.
        /// </summary>
        public static string Activation_Form_Title
        {
            get { return LanguageManager.Instance.Resolve("Activation_Form_Title", "Configuration"); }
        }

        public static string Activation_NowActive
        {
            get { return LanguageManager.Instance.Resolve("Activation_NowActive", "Your device is now Activated"); }
        }

        public static string Activation_PageName
        {
            get { return LanguageManager.Instance.Resolve("Activation_PageName", "Activate"); }
        }

        /// <summary>
        /// Activation_ScanQR_TopText and Activation_ScanQR_BottomText are two separate strings.
        /// BarCode_AutoScan further down carries similar wording under its own key.
        /// </summary>
        public static string Activation_ScanQR_BottomText
        {
            get { return LanguageManager.Instance.Resolve("Activation_ScanQR_BottomText", "Barcode will automatically scan"); }
        }

        public static string Activation_ScanQR_Btn
        {
            get { return LanguageManager.Instance.Resolve("Activation_ScanQR_Btn", "Scan QR Code"); }
        }

        public static string Activation_ScanQR_TopText
        {
            get { return LanguageManager.Instance.Resolve("Activation_ScanQR_TopText", "Hold camera up to bar code to scan"); }
        }

        public static string Activation_SiteId
        {
            get { return LanguageManager.Instance.Resolve("Activation_SiteId", "Site ID"); }
        }

        public static string Activation_SiteID_Missing
        {
            get { return LanguageManager.Instance.Resolve("Activation_SiteID_Missing", "Site ID is a required field."); }
        }

        public static string Activation_SiteId_WM
        {
            get { return LanguageManager.Instance.Resolve("Activation_SiteId_WM", "enter site id"); }
        }

        /// <summary>
        /// Activation_Unsuccessful is a full sentence that ends with a period.
        /// </summary>
        public static string Activation_Unsuccessful
        {
            get { return LanguageManager.Instance.Resolve("Activation_Unsuccessful", "Verification unsuccessful, please contact customer support."); }
        }

        public static string Activation_URL
        {
            get { return LanguageManager.Instance.Resolve("Activation_URL", "URL"); }
        }

        public static string Activation_URL_Missing
        {
            get { return LanguageManager.Instance.Resolve("Activation_URL_Missing", "URL is a required field."); }
        }

        public static string Activation_URL_WM
        {
            get { return LanguageManager.Instance.Resolve("Activation_URL_WM", "enter url"); }
        }

        /// <summary>
        /// Assets_Assets, Assets_PleaseSelectAsset and Assets_NoAssets use their property names as
        /// keys. Assets_ScanAsset below is the exception.
        /// </summary>
        public static string Assets_Assets
        {
            get { return LanguageManager.Instance.Resolve("Assets_Assets", "Assets"); }
        }

        public static string Assets_PleaseSelectAsset
        {
            get { return LanguageManager.Instance.Resolve("Assets_PleaseSelectAsset", "Please Select an Asset"); }
        }

        public static string Assets_NoAssets
        {
            get { return LanguageManager.Instance.Resolve("Assets_NoAssets", "No Assets were Found"); }
        }

        public static string Assets_SearchWatermark
        {
            get { return LanguageManager.Instance.Resolve("Assets_SearchWatermark", "asset name"); }
        }

        /// <summary>
        /// Here the key differs from the property name. Resolve is given "Assets_Scan", so that is
        /// the key a language entry must use for the text read through Assets_ScanAsset.
        /// </summary>
        public static string Assets_ScanAsset
        {
            get { return LanguageManager.Instance.Resolve("Assets_Scan", "Scan Asset"); }
        }

        /// <summary>
        /// Common_HideErrorMessage is a yes/no question. The "up to two hours" span exists only in
        /// the English wording, and nothing in this class measures or enforces any time span.
        /// </summary>
        public static string Common_HideErrorMessage
        {
            get { return LanguageManager.Instance.Resolve("Common_HideErrorMessage", "Hide this message for up to two hours?"); }
        }

        public static string BarCode_AutoScan
        {
            get { return LanguageManager.Instance.Resolve("BarCode_AutoScan", "Barcode / QR Code will automatically scan"); }
        }

        /// <summary>
        /// BarCode_PortraitOnly is a full sentence. The keys in this group mix the casings
        /// "BarCode" and "Barcode", and each is passed exactly as written.
        /// </summary>
        public static string BarCode_PortraitOnly
        {
            get { return LanguageManager.Instance.Resolve("BarCode_PortraitOnly", "Barcode scanning is only supported in portrait mode."); }
        }

        public static string BarCode_Result
        {
            get { return LanguageManager.Instance.Resolve("BarCode_Result", "Barcode Result"); }
        }

        public static string Barcode_Unable
        {
            get { return LanguageManager.Instance.Resolve("Barcode_Unable", "Unable to Scan"); }
        }

        /// <summary>
        /// BarCodeNoMatch has no underscore in its key, and its English text is the fragment "not
        /// found." starting in lowercase. It reads as the end of a sentence, not a whole message.
        /// </summary>
        public static string BarCodeNoMatch
        {
            get { return LanguageManager.Instance.Resolve("BarCodeNoMatch", "not found."); }
        }

        public static string Common_Asset
        {
            get { return LanguageManager.Instance.Resolve("Common_Asset", "Asset"); }
        }

        /// <summary>
        /// Common_Hours and Common_Minutes carry abbreviated unit texts ("hrs", "min"), not full
        /// words.
        /// </summary>
        public static string Common_Hours
        {
            get { return LanguageManager.Instance.Resolve("Common_Hours", "hrs"); }
        }

        public static string Common_Minutes
        {
            get { return LanguageManager.Instance.Resolve("Common_Minutes", "min"); }
        }

        public static string Common_Cancel
        {
            get { return LanguageManager.Instance.Resolve("Common_Cancel", "Cancel"); }
        }

        public static string Common_Records
        {
            get { return LanguageManager.Instance.Resolve("Common_Records", "Records"); }
        }

        public static string Common_Refresh
        {
            get { return LanguageManager.Instance.Resolve("Common_Refresh", "Refresh"); }
        }

        public static string Common_Language
        {
            get { return LanguageManager.Instance.Resolve("Common_Language", "Language"); }
        }

        /// <summary>
        /// Common_CorrectErrors ends with a colon, so on its own it reads as an unfinished lead-in.
        /// </summary>
        public static string Common_CorrectErrors
        {
            get { return LanguageManager.Instance.Resolve("Common_CorrectErrors", "Please correct the following errors:"); }
        }

        /// <summary>
        /// Common_Date and Common_Time are lowercase single words, unlike most Common_ labels,
        /// which are capitalised.
        /// </summary>
        public static string Common_Date
        {
            get { return LanguageManager.Instance.Resolve("Common_Date", "date"); }
        }

        public static string Common_Accept
        {
            get { return LanguageManager.Instance.Resolve("Common_Accept", "Accept"); }
        }

        public static string Common_Search
        {
            get { return LanguageManager.Instance.Resolve("Common_Search", "Search"); }
        }

        public static string Common_Enter
        {
            get { return LanguageManager.Instance.Resolve("Common_Enter", "Enter"); }
        }

        public static string Common_Next
        {
            get { return LanguageManager.Instance.Resolve("Common_Next", "Next"); }
        }

        public static string Common_Clear
        {
            get { return LanguageManager.Instance.Resolve("Common_Clear", "Clear"); }
        }

        public static string Common_Done
        {
            get { return LanguageManager.Instance.Resolve("Common_Done", "Done"); }
        }

        public static string Common_Duration
        {
            get { return LanguageManager.Instance.Resolve("Common_Duration", "Duration"); }
        }

        /// <summary>
        /// Common_Loading is lowercase and ends with an ellipsis, unlike Common_PleaseWait, which
        /// is capitalised.
        /// </summary>
        public static string Common_Loading
        {
            get { return LanguageManager.Instance.Resolve("Common_Loading", "loading..."); }
        }

        public static string Common_Location
        {
            get { return LanguageManager.Instance.Resolve("Common_Location", "Location"); }
        }

        /// <summary>
        /// Common_LoginFailure ends with "for" and no punctuation, so the text is a fragment and
        /// not a complete message.
        /// </summary>
        public static string Common_LoginFailure
        {
            get { return LanguageManager.Instance.Resolve("Common_LoginFailure", "Login failed for"); }
        }

        public static string Common_NA
        {
            get { return LanguageManager.Instance.Resolve("Common_NA", "N/A"); }
        }

        public static string Common_No
        {
            get { return LanguageManager.Instance.Resolve("Common_No", "No"); }
        }

        /// <summary>
        /// Common_ErrorContactingServer and Common_NoConnectivity below are separate messages with
        /// separate keys.
        /// </summary>
        public static string Common_ErrorContactingServer
        {
            get { return LanguageManager.Instance.Resolve("Common_ErrorContactingServer", "Sorry, there was an error contacting the server, please try again later."); }
        }

        public static string Common_NoConnectivity
        {
            get { return LanguageManager.Instance.Resolve("Common_NoConnectivity", "You have no connection. Please make sure you are connected and try again."); }
        }

        public static string Common_None
        {
            get { return LanguageManager.Instance.Resolve("Common_None", "None"); }
        }

        public static string Common_NotConnected
        {
            get { return LanguageManager.Instance.Resolve("Common_NotConnected", "Not Connected"); }
        }

        /// <summary>
        /// Common_OK, Common_Yes, Common_No and Common_Cancel are independent keys. Translating one
        /// leaves the others as they are.
        /// </summary>
        public static string Common_OK
        {
            get { return LanguageManager.Instance.Resolve("Common_OK", "OK"); }
        }

        public static string Common_PleaseWait
        {
            get { return LanguageManager.Instance.Resolve("Common_PleaseWait", "Please Wait..."); }
        }

        /// <summary>
        /// Common_PleaseWaitUploadingSig is a full sentence, separate from the shorter
        /// Common_PleaseWait text above.
        /// </summary>
        public static string Common_PleaseWaitUploadingSig
        {
            get { return LanguageManager.Instance.Resolve("Common_PleaseWaitUploadingSig", "Please Wait while your signature is uploaded."); }
        }

        public static string Common_ScanBarcode
        {
            get { return LanguageManager.Instance.Resolve("Common_ScanBarcode", "Scan Barcode"); }
        }

        /// <summary>
        /// Common_Select, Location_PleaseSelectLocation and Sites_PleaseSelectSite all carry
        /// "-select-" in English but under three keys, so each picker's placeholder can be
        /// translated on its own.
        /// </summary>
        public static string Common_Select
        {
            get { return LanguageManager.Instance.Resolve("Common_Select", "-select-"); }
        }

        public static string Common_Site
        {
            get { return LanguageManager.Instance.Resolve("Common_Site", "Site"); }
        }

        public static string Common_Status
        {
            get { return LanguageManager.Instance.Resolve("Common_Status", "Status"); }
        }

        public static string Common_Time
        {
            get { return LanguageManager.Instance.Resolve("Common_Time", "time"); }
        }

        public static string Common_Unable
        {
            get { return LanguageManager.Instance.Resolve("Common_Unable", "Unable"); }
        }

        public static string Common_Yes
        {
            get { return LanguageManager.Instance.Resolve("Common_Yes", "Yes"); }
        }

        /// <summary>
        /// Eula_Accept_Btn and Common_Accept both carry "Accept" under separate keys.
        /// </summary>
        public static string Eula_Accept_Btn
        {
            get { return LanguageManager.Instance.Resolve("Eula_Accept_Btn", "Accept"); }
        }

        public static string Eula_Form_Title
        {
            get { return LanguageManager.Instance.Resolve("Eula_Form_Title", "EULA"); }
        }

        /// <summary>
        /// This key starts with "EULA_" in capitals while the two above start with "Eula_". Each
        /// key is passed to Resolve with the casing written here.
        /// </summary>
        public static string EULA_Section_Header
        {
            get { return LanguageManager.Instance.Resolve("EULA_Section_Header", "Click Accept to Continue"); }
        }

        /// <summary>
        /// Location_NoLocation and Sites_NoSites have parallel sentences under their own keys.
        /// </summary>
        public static string Location_NoLocation
        {
            get { return LanguageManager.Instance.Resolve("Location_NoLocation", "It does not appear you have any available locations. Please contact an administrator."); }
        }

        public static string Location_PleaseSelectLocation
        {
            get { return LanguageManager.Instance.Resolve("Location_PleaseSelectLocation", "-select-"); }
        }

        public static string Locations_SearchWatermark
        {
            get { return LanguageManager.Instance.Resolve("Locations_SearchWatermark", "location name"); }
        }

        public static string Login_About
        {
            get { return LanguageManager.Instance.Resolve("Login_About", "About"); }
        }

        public static string Login_ForgotPassword_Btn
        {
            get { return LanguageManager.Instance.Resolve("Login_ForgotPassword_Btn", "Forgot Password"); }
        }

        /// <summary>
        /// Login_Form_Title, Login_Login_Btn and Login_PageName all carry "Login" under three keys,
        /// so the title, button and page name can diverge in another language.
        /// </summary>
        public static string Login_Form_Title
        {
            get { return LanguageManager.Instance.Resolve("Login_Form_Title", "Login"); }
        }

        public static string Login_Login_Btn
        {
            get { return LanguageManager.Instance.Resolve("Login_Login_Btn", "Login"); }
        }

        public static string Login_PageName
        {
            get { return LanguageManager.Instance.Resolve("Login_PageName", "Login"); }
        }

        public static string Login_Password
        {
            get { return LanguageManager.Instance.Resolve("Login_Password", "Password"); }
        }

        public static string Login_Password_WM
        {
            get { return LanguageManager.Instance.Resolve("Login_Password_WM", "enter password"); }
        }

        public static string Login_PasswordMissing
        {
            get { return LanguageManager.Instance.Resolve("Login_PasswordMissing", "Password is a required field."); }
        }

        /// <summary>
        /// Login_SendingPassword is worded conditionally ("If you entered a valid user name...")
        /// and states no result.
        /// </summary>
        public static string Login_SendingPassword
        {
            get { return LanguageManager.Instance.Resolve("Login_SendingPassword", "If you entered a valid user name, a new password will be emailed to the email address you have on file."); }
        }

        public static string Login_UserID
        {
            get { return LanguageManager.Instance.Resolve("Login_UserID", "User ID"); }
        }

        public static string Login_UserID_WM
        {
            get { return LanguageManager.Instance.Resolve("Login_UserID_WM", "enter user id"); }
        }

        /// <summary>
        /// The four Login_Password* messages that follow carry different sentences under distinct
        /// keys. Picking the right one is left to the caller.
        /// </summary>
        public static string Login_PasswordIncorrectReEnter
        {
            get { return LanguageManager.Instance.Resolve("Login_PasswordIncorrectReEnter", "Your password has changed, please enter your current password."); }
        }

        public static string Login_PasswordEnterAValidPassword
        {
            get { return LanguageManager.Instance.Resolve("Login_PasswordEnterAValidPassword", "Please enter a valid password"); }
        }

        public static string Login_PasswordInvalidTryAgain
        {
            get { return LanguageManager.Instance.Resolve("Login_PasswordInvalidTryAgain", "Invalid password, please try again."); }
        }

        public static string Login_PasswordIncorrect
        {
            get { return LanguageManager.Instance.Resolve("Login_PasswordIncorrect", "Your password appears to be incorrect."); }
        }

        public static string Login_UpdatedPassword
        {
            get { return LanguageManager.Instance.Resolve("Login_UpdatedPassword", "You have successfully updated your password."); }
        }

        public static string Login_UserIDMissing
        {
            get { return LanguageManager.Instance.Resolve("Login_UserIDMissing", "User ID is a required field."); }
        }

        /// <summary>
        /// Network_NotAuthorized is a full sentence under the Network_ prefix.
        /// </summary>
        public static string Network_NotAuthorized
        {
            get { return LanguageManager.Instance.Resolve("Network_NotAuthorized", "You are not authorized to complete this transaction."); }
        }

        /// <summary>
        /// Print_ConfirmRemove is phrased as a yes/no question.
        /// </summary>
        public static string Print_ConfirmRemove
        {
            get { return LanguageManager.Instance.Resolve("Print_ConfirmRemove", "Are you sure you want to remove this item?"); }
        }

        public static string Print_CouldNotOpenDocument
        {
            get { return LanguageManager.Instance.Resolve("Print_CouldNotOpenDocument", "Could not open document."); }
        }

        public static string Print_ErrorDownloading
        {
            get { return LanguageManager.Instance.Resolve("Print_ErrorDownloading", "Error downloading document to print"); }
        }

        /// <summary>
        /// Print_ErrorPrinting ends with a colon, so on its own it reads as a lead-in and not as a
        /// complete message.
        /// </summary>
        public static string Print_ErrorPrinting
        {
            get { return LanguageManager.Instance.Resolve("Print_ErrorPrinting", "Sorry can't print at this time:"); }
        }

        public static string Print_HistoryButton
        {
            get { return LanguageManager.Instance.Resolve("Print_HistoryButton", "History"); }
        }

        /// <summary>
        /// Print_NotAvailable is a full sentence ending with a period.
        /// </summary>
        public static string Print_NotAvailable
        {
            get { return LanguageManager.Instance.Resolve("Print_NotAvailable", "Print Services Not Available on this Platform."); }
        }

        public static string Print_PreparingDocument
        {
            get { return LanguageManager.Instance.Resolve("Print_PreparingDocument", "Preparing Document"); }
        }

        public static string Print_PrintQueue
        {
            get { return LanguageManager.Instance.Resolve("Print_PrintQueue", "Print Queue"); }
        }

        /// <summary>
        /// PrintHistory_PrintHistory uses a prefix of its own, apart from Print_ and PrintItem_,
        /// and Print_HistoryButton carries the shorter "History".
        /// </summary>
        public static string PrintHistory_PrintHistory
        {
            get { return LanguageManager.Instance.Resolve("PrintHistory_PrintHistory", "Print History"); }
        }

        public static string PrintItem_Actions
        {
            get { return LanguageManager.Instance.Resolve("PrintItem_Actions", "Actions"); }
        }

        public static string PrintItem_Document
        {
            get { return LanguageManager.Instance.Resolve("PrintItem_Document", "Document"); }
        }

        public static string PrintItem_Open
        {
            get { return LanguageManager.Instance.Resolve("PrintItem_Open", "Open"); }
        }

        public static string PrintItem_Overview
        {
            get { return LanguageManager.Instance.Resolve("PrintItem_Overview", "Overview"); }
        }

        public static string PrintItem_Print
        {
            get { return LanguageManager.Instance.Resolve("PrintItem_Print", "Print"); }
        }

        public static string PrintItem_Remove
        {
            get { return LanguageManager.Instance.Resolve("PrintItem_Remove", "Remove"); }
        }

        /// <summary>
        /// Common_Sign and SignatureMissing are signature texts; SignatureMissing has no prefix,
        /// and its key is exactly the property name.
        /// </summary>
        public static string Common_Sign
        {
            get { return LanguageManager.Instance.Resolve("Common_Sign", "Sign"); }
        }

        public static string SignatureMissing
        {
            get { return LanguageManager.Instance.Resolve("SignatureMissing", "Please enter your signature"); }
        }

        /// <summary>
        /// Scanner_HighRez and Scanner_LowRez keep the "Rez" spelling in their keys, and the
        /// English text spells it "Res".
        /// </summary>
        public static string Scanner_HighRez
        {
            get { return LanguageManager.Instance.Resolve("Scanner_HighRez", "High Res Camera"); }
        }

        public static string Scanner_LowRez
        {
            get { return LanguageManager.Instance.Resolve("Scanner_LowRez", "Low Res Camera"); }
        }

        /// <summary>
        /// Site_ScanSiteNow uses the singular "Site_" prefix while the others here use "Sites_".
        /// </summary>
        public static string Site_ScanSiteNow
        {
            get { return LanguageManager.Instance.Resolve("Site_ScanSiteNow", "Scan Site Now"); }
        }

        public static string Sites_Form_Title
        {
            get { return LanguageManager.Instance.Resolve("Sites_Form_Title", "Sites"); }
        }

        public static string Sites_NoSites
        {
            get { return LanguageManager.Instance.Resolve("Sites_NoSites", "It does not appear you have any available sites. Please contact an administrator."); }
        }

        public static string Sites_PleaseSelectSite
        {
            get { return LanguageManager.Instance.Resolve("Sites_PleaseSelectSite", "-select-"); }
        }

        public static string Sites_SiteFilterWaterMark
        {
            get { return LanguageManager.Instance.Resolve("Sites_SiteFilterWaterMark", "site name"); }
        }

        /// <summary>
        /// Splash_AppName carries a generic English text, "App", and Splash_Form_Title carries
        /// "Welcome".
        /// </summary>
        public static string Splash_AppName
        {
            get { return LanguageManager.Instance.Resolve("Splash_AppName", "App"); }
        }

        public static string Splash_Form_Title
        {
            get { return LanguageManager.Instance.Resolve("Splash_Form_Title", "Welcome"); }
        }

        public static string Splash_Version
        {
            get { return LanguageManager.Instance.Resolve("Splash_Version", "Version"); }
        }

        public static string Sync_LastSync
        {
            get { return LanguageManager.Instance.Resolve("Sync_LastSync", "Last Sync"); }
        }

        public static string Sync_Outbox
        {
            get { return LanguageManager.Instance.Resolve("Sync_Outbox", "Outbox"); }
        }

        public static string Sync_Outbox_Detail
        {
            get { return LanguageManager.Instance.Resolve("Sync_Outbox_Detail", "Outbox Detail"); }
        }

        /// <summary>
        /// The Sync_Outbox_Detail_* keys label the fields of the outbox detail view, and RetryCount
        /// displays as "Retries".
        /// </summary>
        public static string Sync_Outbox_Detail_Description
        {
            get { return LanguageManager.Instance.Resolve("Sync_Outbox_Detail_Description", "Description"); }
        }

        public static string Sync_Outbox_Detail_RetryCount
        {
            get { return LanguageManager.Instance.Resolve("Sync_Outbox_Detail_RetryCount", "Retries"); }
        }

        public static string Sync_Outbox_Detail_LastAttempt
        {
            get { return LanguageManager.Instance.Resolve("Sync_Outbox_Detail_LastAttempt", "Last Attempt"); }
        }

        public static string Sync_Outbox_Detail_Notes
        {
            get { return LanguageManager.Instance.Resolve("Sync_Outbox_Detail_Notes", "Notes"); }
        }

        /// <summary>
        /// Sync_Outbox_Clear and Common_Clear both carry "Clear" under separate keys.
        /// </summary>
        public static string Sync_Outbox_Clear
        {
            get { return LanguageManager.Instance.Resolve("Sync_Outbox_Clear", "Clear"); }
        }

        public static string Sync_Outbox_Clear_All
        {
            get { return LanguageManager.Instance.Resolve("Sync_Outbox_Clear_All", "Clear All"); }
        }

        /// <summary>
        /// The key keeps the spelling ConfimAll exactly as in the property name. Its English text
        /// is a question about deleting all outbox items.
        /// </summary>
        public static string Sync_Outbox_Clear_ConfimAll
        {
            get { return LanguageManager.Instance.Resolve("Sync_Outbox_Clear_ConfimAll", "Are you sure you want to delete all these items that are scheduled to be sent to the server?"); }
        }

        /// <summary>
        /// Here the key differs from the property name. Resolve is given "Sync_Outbox_Clear_One",
        /// so a language entry for this text must use that key, not "Sync_Outbox_Clear_ConfimOne".
        /// </summary>
        public static string Sync_Outbox_Clear_ConfimOne
        {
            get { return LanguageManager.Instance.Resolve("Sync_Outbox_Clear_One", "Are you sure you want to clear this item that is scheduled to be sent to the server?"); }
        }

        public static string Sync_SyncDashboard
        {
            get { return LanguageManager.Instance.Resolve("Sync_SyncDashboard", "Sync Dashboard"); }
        }

        public static string Sync_LastRefreshed
        {
            get { return LanguageManager.Instance.Resolve("Sync_LastRefreshed", "Last Refreshed"); }
        }

        public static string Sync_SyncNow
        {
            get { return LanguageManager.Instance.Resolve("Sync_SyncNow", "Sync Now"); }
        }

        public static string Sync_Syncing
        {
            get { return LanguageManager.Instance.Resolve("Sync_Syncing", "Syncing..."); }
        }

        /// <summary>
        /// Sync_ClearAndResync displays as "Clear and Refresh", and lookup goes by the key, not by
        /// the wording.
        /// </summary>
        public static string Sync_ClearAndResync
        {
            get { return LanguageManager.Instance.Resolve("Sync_ClearAndResync", "Clear and Refresh"); }
        }

        public static string Sync_AuditTrail
        {
            get { return LanguageManager.Instance.Resolve("Sync_AuditTrail", "Audit Trail"); }
        }

        public static string Sync_AuditTrailDetails
        {
            get { return LanguageManager.Instance.Resolve("Sync_AuditTrailDetails", "Audit Trail Details"); }
        }

        /// <summary>
        /// Sync_ServerLog, Sync_History and their _Details variants are four independent keys.
        /// </summary>
        public static string Sync_ServerLog
        {
            get { return LanguageManager.Instance.Resolve("Sync_ServerLog", "Server Log"); }
        }

        public static string Sync_History
        {
            get { return LanguageManager.Instance.Resolve("Sync_History", "Sync History"); }
        }

        public static string Sync_History_Details
        {
            get { return LanguageManager.Instance.Resolve("Sync_History_Details", "Sync History Details"); }
        }

        /// <summary>
        /// Here the key differs from the property name. Resolve is given "Sync_NeverSynced", so a
        /// language entry for Sync_NeverSync must be stored under that longer key.
        /// </summary>
        public static string Sync_NeverSync
        {
            get { return LanguageManager.Instance.Resolve("Sync_NeverSynced", "Never Synchronized"); }
        }

        /// <summary>
        /// Sync_OutboxEmpty carries the whole phrase "Outbox - Empty" as one string, not
        /// Sync_Outbox joined with another text.
        /// </summary>
        public static string Sync_OutboxEmpty
        {
            get { return LanguageManager.Instance.Resolve("Sync_OutboxEmpty", "Outbox - Empty"); }
        }

        public static string Sync_ServerLog_Details
        {
            get { return LanguageManager.Instance.Resolve("Sync_ServerLog_Details", "Server Log Details"); }
        }

        /// <summary>
        /// Sync_AreYouSure is the short confirmation. Sync_AreYouSureOutboxNotEmpty below starts
        /// with the same words and adds a second line.
        /// </summary>
        public static string Sync_AreYouSure
        {
            get { return LanguageManager.Instance.Resolve("Sync_AreYouSure", "Are you sure?"); }
        }

        /// <summary>
        /// The English text holds a CR LF pair, so it breaks into two lines wherever the display
        /// honours line breaks.
        /// </summary>
        public static string Sync_AreYouSureOutboxNotEmpty
        {
            get { return LanguageManager.Instance.Resolve("Sync_AreYouSureOutboxNotEmpty", "Are you sure?\r\nYou have items in the outbox that will be deleted."); }
        }

        /// <summary>
        /// App_MenuDrawer_Title is the only key here with the App_ prefix.
        /// </summary>
        public static string App_MenuDrawer_Title
        {
            get { return LanguageManager.Instance.Resolve("App_MenuDrawer_Title", "Menu"); }
        }

        /// <summary>
        /// This key is written in upper case with underscores, unlike the mixed-case keys above,
        /// and is passed to Resolve exactly as written.
        /// </summary>
        public static string MODELS_INSPECTION_NOT_AVAILABLE
        {
            get { return LanguageManager.Instance.Resolve("MODELS_INSPECTION_NOT_AVAILABLE", "This inspection is not available."); }
        }

    }
}
