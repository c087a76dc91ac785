namespace ModulPlus.Properties {
    /// <summary>
    ///   En sterkt typet ressursklasse for oppslag etter lokaliserte strenger osv.
    /// </summary>
    // Denne klassen ble opprettet automatisk av StronglyTypedResourceBuilder
    // -klassen via et verktøy som Resursgenerator, basert på en ResX-fil.
    // Hvis du vil legge til eller fjerne et medlem, redigerer du .ResX-filen og deretter
    // kjører ResGen på nytt (med /str alternativet), eller du bygger VS-prosjektet på nytt.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returnerer hurtiglagret ResourceManager-forekomsten som brukes av denne klassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModulPlus.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overstyrer den gjeldende tråden for CurrentUICulture-egenskapen for alle
        ///   ressursoppslag ved hjelp av denne sterkt skrevne ressursklassen.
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
        ///   Søker etter en lokalisert streng.
        /// </summary>
        internal static string modulplus {
            get {
                return ResourceManager.GetString("modulplus", resourceCulture);
            }
        }
    }
}
