namespace Drameza.ELVERIX.AS60.Analysis {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class CommonResource {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal CommonResource() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("Drameza.ELVERIX.AS60.Analysis.CommonResource", typeof(CommonResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string DragAndDropError {
            get {
                return ResourceManager.GetString("DragAndDropError", resourceCulture);
            }
        }

        internal static string DragAndDropTypeError {
            get {
                return ResourceManager.GetString("DragAndDropTypeError", resourceCulture);
            }
        }

        internal static string ErrorTitle {
            get {
                return ResourceManager.GetString("ErrorTitle", resourceCulture);
            }
        }

        internal static string ExpDate {
            get {
                return ResourceManager.GetString("ExpDate", resourceCulture);
            }
        }

        internal static string HaspSaveErrMsg {
            get {
                return ResourceManager.GetString("HaspSaveErrMsg", resourceCulture);
            }
        }

        internal static string HelpFileName {
            get {
                return ResourceManager.GetString("HelpFileName", resourceCulture);
            }
        }

        internal static string HowToFileName {
            get {
                return ResourceManager.GetString("HowToFileName", resourceCulture);
            }
        }

        internal static string ImportStoreFileSelectError {
            get {
                return ResourceManager.GetString("ImportStoreFileSelectError", resourceCulture);
            }
        }

        internal static string InformationTitle {
            get {
                return ResourceManager.GetString("InformationTitle", resourceCulture);
            }
        }

        internal static string LicenseError {
            get {
                return ResourceManager.GetString("LicenseError", resourceCulture);
            }
        }

        internal static string LimitedTimeTitle {
            get {
                return ResourceManager.GetString("LimitedTimeTitle", resourceCulture);
            }
        }

        internal static string LowerLimitUnitError {
            get {
                return ResourceManager.GetString("LowerLimitUnitError", resourceCulture);
            }
        }

        internal static string LowerUnitError {
            get {
                return ResourceManager.GetString("LowerUnitError", resourceCulture);
            }
        }

        internal static string NoData {
            get {
                return ResourceManager.GetString("NoData", resourceCulture);
            }
        }

        internal static string ProgressMsgFileOutPut {
            get {
                return ResourceManager.GetString("ProgressMsgFileOutPut", resourceCulture);
            }
        }

        internal static string ProgressMsgFormInit {
            get {
                return ResourceManager.GetString("ProgressMsgFormInit", resourceCulture);
            }
        }

        internal static string ProgressMsgReadStoreData {
            get {
                return ResourceManager.GetString("ProgressMsgReadStoreData", resourceCulture);
            }
        }

        internal static string ProgressTitle {
            get {
                return ResourceManager.GetString("ProgressTitle", resourceCulture);
            }
        }

        internal static string ProjectOpenMessage {
            get {
                return ResourceManager.GetString("ProjectOpenMessage", resourceCulture);
            }
        }

        internal static string S01ErrorMessage {
            get {
                return ResourceManager.GetString("S01ErrorMessage", resourceCulture);
            }
        }

        internal static string S02ErrorMessage {
            get {
                return ResourceManager.GetString("S02ErrorMessage", resourceCulture);
            }
        }

        internal static string S03ErrorMessage {
            get {
                return ResourceManager.GetString("S03ErrorMessage", resourceCulture);
            }
        }

        internal static string S04ErrorMessage {
            get {
                return ResourceManager.GetString("S04ErrorMessage", resourceCulture);
            }
        }

        internal static string S05ErrorMessage {
            get {
                return ResourceManager.GetString("S05ErrorMessage", resourceCulture);
            }
        }

        internal static string S06ErrorMessage {
            get {
                return ResourceManager.GetString("S06ErrorMessage", resourceCulture);
            }
        }

        internal static string S07ErrorMessage {
            get {
                return ResourceManager.GetString("S07ErrorMessage", resourceCulture);
            }
        }

        internal static string S08ErrorMessage {
            get {
                return ResourceManager.GetString("S08ErrorMessage", resourceCulture);
            }
        }

        internal static string S09ErrorMessage {
            get {
                return ResourceManager.GetString("S09ErrorMessage", resourceCulture);
            }
        }

        internal static string S10ErrorMessage {
            get {
                return ResourceManager.GetString("S10ErrorMessage", resourceCulture);
            }
        }

        internal static string S11ErrorMessage {
            get {
                return ResourceManager.GetString("S11ErrorMessage", resourceCulture);
            }
        }

        internal static string S12ErrorMessage {
            get {
                return ResourceManager.GetString("S12ErrorMessage", resourceCulture);
            }
        }

        internal static string S13ErrorMessage {
            get {
                return ResourceManager.GetString("S13ErrorMessage", resourceCulture);
            }
        }

        internal static string S14ErrorMessage {
            get {
                return ResourceManager.GetString("S14ErrorMessage", resourceCulture);
            }
        }

        internal static string S15ErrorMessage {
            get {
                return ResourceManager.GetString("S15ErrorMessage", resourceCulture);
            }
        }

        internal static string S16ErrorMessage {
            get {
                return ResourceManager.GetString("S16ErrorMessage", resourceCulture);
            }
        }

        internal static string S17ErrorMessage {
            get {
                return ResourceManager.GetString("S17ErrorMessage", resourceCulture);
            }
        }

        internal static string S18ErrorMessage {
            get {
                return ResourceManager.GetString("S18ErrorMessage", resourceCulture);
            }
        }

        internal static string S19ErrorMessage {
            get {
                return ResourceManager.GetString("S19ErrorMessage", resourceCulture);
            }
        }

        internal static string S20ErrorMessage {
            get {
                return ResourceManager.GetString("S20ErrorMessage", resourceCulture);
            }
        }

        internal static string S21ErrorMessage {
            get {
                return ResourceManager.GetString("S21ErrorMessage", resourceCulture);
            }
        }

        internal static string S22ErrorMessage {
            get {
                return ResourceManager.GetString("S22ErrorMessage", resourceCulture);
            }
        }

        internal static string S23ErrorMessage {
            get {
                return ResourceManager.GetString("S23ErrorMessage", resourceCulture);
            }
        }

        internal static string S24ErrorMessage {
            get {
                return ResourceManager.GetString("S24ErrorMessage", resourceCulture);
            }
        }

        internal static string S26ErrorMessage {
            get {
                return ResourceManager.GetString("S26ErrorMessage", resourceCulture);
            }
        }

        internal static string S27ErrorMessage {
            get {
                return ResourceManager.GetString("S27ErrorMessage", resourceCulture);
            }
        }

        internal static string S28ErrorMessage {
            get {
                return ResourceManager.GetString("S28ErrorMessage", resourceCulture);
            }
        }

        internal static string SaveFileError {
            get {
                return ResourceManager.GetString("SaveFileError", resourceCulture);
            }
        }

        internal static string StoreCancel {
            get {
                return ResourceManager.GetString("StoreCancel", resourceCulture);
            }
        }

        internal static string UnmatchUseAndNowDate {
            get {
                return ResourceManager.GetString("UnmatchUseAndNowDate", resourceCulture);
            }
        }

        internal static string UpperLimitUnitError {
            get {
                return ResourceManager.GetString("UpperLimitUnitError", resourceCulture);
            }
        }

        internal static string UpperThanLowerError {
            get {
                return ResourceManager.GetString("UpperThanLowerError", resourceCulture);
            }
        }

        internal static string UpperUnitError {
            get {
                return ResourceManager.GetString("UpperUnitError", resourceCulture);
            }
        }

        internal static string VibrationWavePlayWarn {
            get {
                return ResourceManager.GetString("VibrationWavePlayWarn", resourceCulture);
            }
        }

        internal static string WarnigTitle {
            get {
                return ResourceManager.GetString("WarnigTitle", resourceCulture);
            }
        }
    }
}
