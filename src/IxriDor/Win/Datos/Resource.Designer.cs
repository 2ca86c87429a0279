namespace IxriDor.Win.Datos {
    /// <summary>
    ///   Uma classe de recurso fortemente tipado para localizar cadeias de caracteres, etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie seu projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Retorna a instância de cache de ResourceManager usada por esta classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxriDor.Win.Datos.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   buscas de recursos que usam esta classe de recurso fortemente tipada.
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
        ///   Procura uma cadeia de caracteres localizada semelhante a {config}.
        /// </summary>
        internal static string OrganizationData_GetAllOrganization_config {
            get {
                return ResourceManager.GetString("OrganizationData_GetAllOrganization_config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Credentials.
        /// </summary>
        internal static string OrganizationData_GetAllOrganization_Credentials {
            get {
                return ResourceManager.GetString("OrganizationData_GetAllOrganization_Credentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a PublishAllXmlRequest&gt;.
        /// </summary>
        internal static string PublishSolution {
            get {
                return ResourceManager.GetString("PublishSolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a &lt;?xml version=&quot;1.0&quot; encoding=&quot;utf-8&quot;?&gt;
        ///&lt;Configurations&gt;
        ///&lt;Configuration&gt;
        ///    &lt;OrganizationName&gt;{0}&lt;/OrganizationName&gt;
        ///    &lt;OrganizationUri&gt;{1}&lt;/OrganizationUri&gt;
        ///    &lt;Credentials&gt;{2}&lt;/Credentials&gt;
        ///    &lt;Password&gt;{3}&lt;/Password&gt;
        ///&lt;/Configuration&gt;
        ///&lt;/Configurations&gt;.
        /// </summary>
        internal static string Template {
            get {
                return ResourceManager.GetString("Template", resourceCulture);
            }
        }
    }
}
