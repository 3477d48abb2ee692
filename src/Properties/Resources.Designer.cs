namespace welroNor.Properties {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("welroNor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ACQS_LOCK {
            get {
                object obj = ResourceManager.GetObject("ACQS_LOCK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ACQS_Reset {
            get {
                object obj = ResourceManager.GetObject("ACQS_Reset", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ASS_Arm {
            get {
                object obj = ResourceManager.GetObject("ASS_Arm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ASS_ConnectLast {
            get {
                object obj = ResourceManager.GetObject("ASS_ConnectLast", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ASS_Start {
            get {
                object obj = ResourceManager.GetObject("ASS_Start", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ASS_StartAll {
            get {
                object obj = ResourceManager.GetObject("ASS_StartAll", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ASS_Stop {
            get {
                object obj = ResourceManager.GetObject("ASS_Stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ASS_StopAll {
            get {
                object obj = ResourceManager.GetObject("ASS_StopAll", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap CAENBanner {
            get {
                object obj = ResourceManager.GetObject("CAENBanner", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap GD_Error {
            get {
                object obj = ResourceManager.GetObject("GD_Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap GD_Info {
            get {
                object obj = ResourceManager.GetObject("GD_Info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap GD_Question {
            get {
                object obj = ResourceManager.GetObject("GD_Question", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap GD_Warning {
            get {
                object obj = ResourceManager.GetObject("GD_Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap HV_LED_NEG {
            get {
                object obj = ResourceManager.GetObject("HV_LED_NEG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap HV_LED_OFF {
            get {
                object obj = ResourceManager.GetObject("HV_LED_OFF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap HV_LED_POS {
            get {
                object obj = ResourceManager.GetObject("HV_LED_POS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap MC2_FGImage {
            get {
                object obj = ResourceManager.GetObject("MC2_FGImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap MC2_SplashScreen {
            get {
                object obj = ResourceManager.GetObject("MC2_SplashScreen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap MTB_SinglePlot {
            get {
                object obj = ResourceManager.GetObject("MTB_SinglePlot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap OFF {
            get {
                object obj = ResourceManager.GetObject("OFF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ON {
            get {
                object obj = ResourceManager.GetObject("ON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ROIE_ADD {
            get {
                object obj = ResourceManager.GetObject("ROIE_ADD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ROIE_CANC {
            get {
                object obj = ResourceManager.GetObject("ROIE_CANC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ROIE_DONE {
            get {
                object obj = ResourceManager.GetObject("ROIE_DONE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ROIE_EXP {
            get {
                object obj = ResourceManager.GetObject("ROIE_EXP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ROIE_MOD {
            get {
                object obj = ResourceManager.GetObject("ROIE_MOD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap ROIE_REM {
            get {
                object obj = ResourceManager.GetObject("ROIE_REM", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata analoga a 00
        /// </summary>
        internal static string SpecPropNullID {
            get {
                return ResourceManager.GetString("SpecPropNullID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_AcqOFF {
            get {
                object obj = ResourceManager.GetObject("SSA_AcqOFF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_AcqON {
            get {
                object obj = ResourceManager.GetObject("SSA_AcqON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_AcqSAT {
            get {
                object obj = ResourceManager.GetObject("SSA_AcqSAT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_ADD {
            get {
                object obj = ResourceManager.GetObject("SSA_ADD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_Config {
            get {
                object obj = ResourceManager.GetObject("SSA_Config", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_Counts {
            get {
                object obj = ResourceManager.GetObject("SSA_Counts", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_Delete {
            get {
                object obj = ResourceManager.GetObject("SSA_Delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_Info {
            get {
                object obj = ResourceManager.GetObject("SSA_Info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_Invisible {
            get {
                object obj = ResourceManager.GetObject("SSA_Invisible", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_Live {
            get {
                object obj = ResourceManager.GetObject("SSA_Live", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_Manual {
            get {
                object obj = ResourceManager.GetObject("SSA_Manual", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_Real {
            get {
                object obj = ResourceManager.GetObject("SSA_Real", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_Reset {
            get {
                object obj = ResourceManager.GetObject("SSA_Reset", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_Save {
            get {
                object obj = ResourceManager.GetObject("SSA_Save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap che analogo a (Icona).
        /// </summary>
        internal static System.Drawing.Bitmap SSA_Visible {
            get {
                object obj = ResourceManager.GetObject("SSA_Visible", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
