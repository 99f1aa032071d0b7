namespace CalbeVik.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CalbeVik.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static byte[] AIN_1_6_HEAD_OTHER {
            get {
                object obj = ResourceManager.GetObject("AIN_1_6_HEAD_OTHER", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] AIN_1_6_LK_CONTACT_NC_OTHER {
            get {
                object obj = ResourceManager.GetObject("AIN_1_6_LK_CONTACT_NC_OTHER", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] AIN_1_6_LK_CONTACT_NO_OTHER {
            get {
                object obj = ResourceManager.GetObject("AIN_1_6_LK_CONTACT_NO_OTHER", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] AIN_1_6_LVL_OTHER {
            get {
                object obj = ResourceManager.GetObject("AIN_1_6_LVL_OTHER", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] D3_To_PLC_1_Tank {
            get {
                object obj = ResourceManager.GetObject("D3_To_PLC_1_Tank", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] D3_To_PLC_2_Tanks {
            get {
                object obj = ResourceManager.GetObject("D3_To_PLC_2_Tanks", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] DIN_CH10_Idle_Tank_2_NC {
            get {
                object obj = ResourceManager.GetObject("DIN_CH10_Idle_Tank_2_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] DIN_CH10_Idle_Tank_2_NO {
            get {
                object obj = ResourceManager.GetObject("DIN_CH10_Idle_Tank_2_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] DIN_CH8_Common_AS {
            get {
                object obj = ResourceManager.GetObject("DIN_CH8_Common_AS", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] DIN_CH9_Idle_Tank_1_NC {
            get {
                object obj = ResourceManager.GetObject("DIN_CH9_Idle_Tank_1_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] DIN_CH9_Idle_Tank_1_NO {
            get {
                object obj = ResourceManager.GetObject("DIN_CH9_Idle_Tank_1_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Dish_Horz_Tank_Dimensions {
            get {
                object obj = ResourceManager.GetObject("Dish_Horz_Tank_Dimensions", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] DRAIN_1_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("DRAIN_1_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] DRAIN_1_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("DRAIN_1_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] DRAIN_1_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("DRAIN_1_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] DRAIN_2_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("DRAIN_2_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] DRAIN_2_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("DRAIN_2_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] DRAIN_2_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("DRAIN_2_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap FAAV {
            get {
                object obj = ResourceManager.GetObject("FAAV", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] FAAV1_No_Display {
            get {
                object obj = ResourceManager.GetObject("FAAV1_No_Display", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FAAV1_With_Display {
            get {
                object obj = ResourceManager.GetObject("FAAV1_With_Display", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FAAV2_No_Display {
            get {
                object obj = ResourceManager.GetObject("FAAV2_No_Display", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FAAV2_With_Display {
            get {
                object obj = ResourceManager.GetObject("FAAV2_With_Display", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FDA_No_Display_1_Tank {
            get {
                object obj = ResourceManager.GetObject("FDA_No_Display_1_Tank", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FDA_No_Display_2_Tanks {
            get {
                object obj = ResourceManager.GetObject("FDA_No_Display_2_Tanks", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FDA_With_Display_1_Tank {
            get {
                object obj = ResourceManager.GetObject("FDA_With_Display_1_Tank", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FDA_With_Display_2_Tanks {
            get {
                object obj = ResourceManager.GetObject("FDA_With_Display_2_Tanks", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILALM_1_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("FILALM_1_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILALM_1_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("FILALM_1_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILALM_1_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("FILALM_1_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILALM_2_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("FILALM_2_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILALM_2_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("FILALM_2_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILALM_2_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("FILALM_2_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILALM_C_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("FILALM_C_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILALM_C_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("FILALM_C_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILALM_C_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("FILALM_C_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILL_1_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("FILL_1_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILL_1_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("FILL_1_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILL_1_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("FILL_1_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILL_2_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("FILL_2_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILL_2_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("FILL_2_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FILL_2_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("FILL_2_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Flat_Horz_Tank_Dimensions {
            get {
                object obj = ResourceManager.GetObject("Flat_Horz_Tank_Dimensions", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FS_IS_Wiring_Layout {
            get {
                object obj = ResourceManager.GetObject("FS_IS_Wiring_Layout", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FS_Non_IS_Wiring_Layout {
            get {
                object obj = ResourceManager.GetObject("FS_Non_IS_Wiring_Layout", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] FTA_DN {
            get {
                object obj = ResourceManager.GetObject("FTA_DN", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap PelvaLinLogo {
            get {
                object obj = ResourceManager.GetObject("PelvaLinLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PelvaLinLogobanner {
            get {
                object obj = ResourceManager.GetObject("PelvaLinLogobanner", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PelvaLinLogobannerLong {
            get {
                object obj = ResourceManager.GetObject("PelvaLinLogobannerLong", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] H_Obround_Tank_Dimensions {
            get {
                object obj = ResourceManager.GetObject("H_Obround_Tank_Dimensions", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HDA2_Wiring {
            get {
                object obj = ResourceManager.GetObject("HDA2_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap HDleak {
            get {
                object obj = ResourceManager.GetObject("HDleak", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] HI_1_AL_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("HI_1_AL_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HI_1_AL_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("HI_1_AL_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HI_1_AL_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("HI_1_AL_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HI_1_ST_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("HI_1_ST_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HI_1_ST_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("HI_1_ST_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HI_1_ST_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("HI_1_ST_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HI_2_AL_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("HI_2_AL_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HI_2_AL_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("HI_2_AL_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HI_2_AL_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("HI_2_AL_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HI_2_ST_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("HI_2_ST_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HI_2_ST_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("HI_2_ST_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HI_2_ST_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("HI_2_ST_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HIHI_1_AL_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("HIHI_1_AL_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HIHI_1_AL_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("HIHI_1_AL_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HIHI_1_AL_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("HIHI_1_AL_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HIHI_1_ST_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("HIHI_1_ST_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HIHI_1_ST_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("HIHI_1_ST_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HIHI_1_ST_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("HIHI_1_ST_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HIHI_2_AL_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("HIHI_2_AL_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HIHI_2_AL_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("HIHI_2_AL_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HIHI_2_AL_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("HIHI_2_AL_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HIHI_2_ST_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("HIHI_2_ST_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HIHI_2_ST_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("HIHI_2_ST_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HIHI_2_ST_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("HIHI_2_ST_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HLS_NC_Wiring {
            get {
                object obj = ResourceManager.GetObject("HLS_NC_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] HLS_NO_Wiring {
            get {
                object obj = ResourceManager.GetObject("HLS_NO_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap HLSFIlalm {
            get {
                object obj = ResourceManager.GetObject("HLSFIlalm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HLT {
            get {
                object obj = ResourceManager.GetObject("HLT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] HLT_Wiring {
            get {
                object obj = ResourceManager.GetObject("HLT_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LEAK_1_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("LEAK_1_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LEAK_1_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("LEAK_1_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LEAK_1_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("LEAK_1_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LEAK_2_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("LEAK_2_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LEAK_2_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("LEAK_2_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LEAK_2_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("LEAK_2_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LEAK_COM_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("LEAK_COM_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LEAK_COM_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("LEAK_COM_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LEAK_COM_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("LEAK_COM_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LEAK_OTHER_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("LEAK_OTHER_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LEAK_OTHER_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("LEAK_OTHER_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LEAK_OTHER_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("LEAK_OTHER_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Level_By_Others_Wiring {
            get {
                object obj = ResourceManager.GetObject("Level_By_Others_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Lin_Vert_Tank_Dimensions {
            get {
                object obj = ResourceManager.GetObject("Lin_Vert_Tank_Dimensions", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_1_AL_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("LO_1_AL_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_1_AL_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("LO_1_AL_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_1_AL_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("LO_1_AL_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_1_ST_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("LO_1_ST_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_1_ST_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("LO_1_ST_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_1_ST_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("LO_1_ST_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_2_AL_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("LO_2_AL_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_2_AL_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("LO_2_AL_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_2_AL_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("LO_2_AL_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_2_ST_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("LO_2_ST_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_2_ST_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("LO_2_ST_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_2_ST_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("LO_2_ST_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_C_AL_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("LO_C_AL_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_C_AL_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("LO_C_AL_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LO_C_AL_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("LO_C_AL_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_1_AL_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("LOLO_1_AL_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_1_AL_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("LOLO_1_AL_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_1_AL_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("LOLO_1_AL_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_1_ST_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("LOLO_1_ST_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_1_ST_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("LOLO_1_ST_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_1_ST_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("LOLO_1_ST_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_2_AL_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("LOLO_2_AL_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_2_AL_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("LOLO_2_AL_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_2_AL_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("LOLO_2_AL_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_2_ST_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("LOLO_2_ST_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_2_ST_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("LOLO_2_ST_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_2_ST_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("LOLO_2_ST_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_C_AL_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("LOLO_C_AL_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_C_AL_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("LOLO_C_AL_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LOLO_C_AL_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("LOLO_C_AL_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Modbus_Wiring {
            get {
                object obj = ResourceManager.GetObject("Modbus_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Model_2_No_Display {
            get {
                object obj = ResourceManager.GetObject("Model_2_No_Display", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Model_2_With_Display {
            get {
                object obj = ResourceManager.GetObject("Model_2_With_Display", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Model_3_No_Display {
            get {
                object obj = ResourceManager.GetObject("Model_3_No_Display", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Model_3_With_Display {
            get {
                object obj = ResourceManager.GetObject("Model_3_With_Display", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap Model2 {
            get {
                object obj = ResourceManager.GetObject("Model2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Model3 {
            get {
                object obj = ResourceManager.GetObject("Model3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NoPic {
            get {
                object obj = ResourceManager.GetObject("NoPic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] PLS1_NC_Wiring {
            get {
                object obj = ResourceManager.GetObject("PLS1_NC_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] PLS1_NO_Wiring {
            get {
                object obj = ResourceManager.GetObject("PLS1_NO_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap PLSlevel {
            get {
                object obj = ResourceManager.GetObject("PLSlevel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] Printer_Wiring {
            get {
                object obj = ResourceManager.GetObject("Printer_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] PSLDS_NC_Wiring {
            get {
                object obj = ResourceManager.GetObject("PSLDS_NC_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] PSLDS_NO_Wiring {
            get {
                object obj = ResourceManager.GetObject("PSLDS_NO_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] RBS_NC_Wiring {
            get {
                object obj = ResourceManager.GetObject("RBS_NC_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] RBS_NO_Wiring {
            get {
                object obj = ResourceManager.GetObject("RBS_NO_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Splice_Kit_Wiring {
            get {
                object obj = ResourceManager.GetObject("Splice_Kit_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap TGElWFLevel {
            get {
                object obj = ResourceManager.GetObject("TGElWFLevel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] THEFT_1_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("THEFT_1_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] THEFT_1_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("THEFT_1_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] THEFT_1_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("THEFT_1_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] THEFT_2_R0_1_4 {
            get {
                object obj = ResourceManager.GetObject("THEFT_2_R0_1_4", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] THEFT_2_R0_5_6_NC {
            get {
                object obj = ResourceManager.GetObject("THEFT_2_R0_5_6_NC", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] THEFT_2_R0_5_6_NO {
            get {
                object obj = ResourceManager.GetObject("THEFT_2_R0_5_6_NO", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap ULT {
            get {
                object obj = ResourceManager.GetObject("ULT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] ULT_Wiring {
            get {
                object obj = ResourceManager.GetObject("ULT_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] V_Obround_Tank_Dimensions {
            get {
                object obj = ResourceManager.GetObject("V_Obround_Tank_Dimensions", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] WFTN_Wiring {
            get {
                object obj = ResourceManager.GetObject("WFTN_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Wire_Float_Wiring {
            get {
                object obj = ResourceManager.GetObject("Wire_Float_Wiring", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
