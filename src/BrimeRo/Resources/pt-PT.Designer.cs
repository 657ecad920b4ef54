namespace BrimeRo.Resources {
    /// <summary>
    ///   Uma classe de recurso fortemente tipado para pesquisar strings localizadas, etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para acrescentar ou remover um membro, edite o arquivo .ResX e execute novamente o ResGen
    // com a opção /str ou recrie seu projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class pt_PT {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal pt_PT() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BrimeRo.Resources.pt-PT", typeof(pt_PT).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso fortemente tipado.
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
        ///   Consulta uma cadeia de caracteres localizada semelhante a BrimeRo.
        /// </summary>
        internal static string ApplicationName {
            get {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Cancelar.
        /// </summary>
        internal static string ConfigCancel {
            get {
                return ResourceManager.GetString("ConfigCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Confirmar.
        /// </summary>
        internal static string ConfigConfirm {
            get {
                return ResourceManager.GetString("ConfigConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Idioma.
        /// </summary>
        internal static string ConfigCulture {
            get {
                return ResourceManager.GetString("ConfigCulture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Extended log file output.
        /// </summary>
        internal static string ConfigExtendedLog {
            get {
                return ResourceManager.GetString("ConfigExtendedLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Nome do tipo letra.
        /// </summary>
        internal static string ConfigFontName {
            get {
                return ResourceManager.GetString("ConfigFontName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Tamanho do tipo de letra.
        /// </summary>
        internal static string ConfigFontSize {
            get {
                return ResourceManager.GetString("ConfigFontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Estilo do tipo de letra.
        /// </summary>
        internal static string ConfigFontStyle {
            get {
                return ResourceManager.GetString("ConfigFontStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Negrito.
        /// </summary>
        internal static string ConfigFontStyleBold {
            get {
                return ResourceManager.GetString("ConfigFontStyleBold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Nível de detalhe dos registos.
        /// </summary>
        internal static string ConfigLogType {
            get {
                return ResourceManager.GetString("ConfigLogType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Número da porta.
        /// </summary>
        internal static string ConfigPortNumber {
            get {
                return ResourceManager.GetString("ConfigPortNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Gravar o ficheiro de registos.
        /// </summary>
        internal static string ConfigSaveLog {
            get {
                return ResourceManager.GetString("ConfigSaveLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Iniciar a aplicação com o Windows.
        /// </summary>
        internal static string ConfigStartWithWindows {
            get {
                return ResourceManager.GetString("ConfigStartWithWindows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Definições.
        /// </summary>
        internal static string ConfigTitle {
            get {
                return ResourceManager.GetString("ConfigTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Emulando porta série {0}.
        /// </summary>
        internal static string EmulatingSerialPort {
            get {
                return ResourceManager.GetString("EmulatingSerialPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Extended (impressões, códigos de barras).
        /// </summary>
        internal static string LogTypeExtended {
            get {
                return ResourceManager.GetString("LogTypeExtended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Full (todos os comandos).
        /// </summary>
        internal static string LogTypeFull {
            get {
                return ResourceManager.GetString("LogTypeFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Simple (erros).
        /// </summary>
        internal static string LogTypeSimple {
            get {
                return ResourceManager.GetString("LogTypeSimple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Definições....
        /// </summary>
        internal static string MainConfiguration {
            get {
                return ResourceManager.GetString("MainConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Fechar.
        /// </summary>
        internal static string MainExit {
            get {
                return ResourceManager.GetString("MainExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Iniciar.
        /// </summary>
        internal static string MainStart {
            get {
                return ResourceManager.GetString("MainStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Peltetor 4: Remote.
        /// </summary>
        internal static string MainTitle {
            get {
                return ResourceManager.GetString("MainTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Limpar e copiar histórico.
        /// </summary>
        internal static string ProcessClear {
            get {
                return ResourceManager.GetString("ProcessClear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Cliente ligado..
        /// </summary>
        internal static string ProcessingClientConnected {
            get {
                return ResourceManager.GetString("ProcessingClientConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Cliente desligado.
        /// </summary>
        internal static string ProcessingClientDisconnected {
            get {
                return ResourceManager.GetString("ProcessingClientDisconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao executar ficheiro {0}. Erro: {1}..
        /// </summary>
        internal static string ProcessingErrorExecutingFile {
            get {
                return ResourceManager.GetString("ProcessingErrorExecutingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao executar ficheiro {0}. Ficheiro não encontrado ou aplicação não associada ao tramo..
        /// </summary>
        internal static string ProcessingErrorExecutingFileNotFound {
            get {
                return ResourceManager.GetString("ProcessingErrorExecutingFileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao imprimir. Impressora {0} não encontrada..
        /// </summary>
        internal static string ProcessingErrorPrinting {
            get {
                return ResourceManager.GetString("ProcessingErrorPrinting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao imprimir RAW para impressora {0}. Erro: {1}..
        /// </summary>
        internal static string ProcessingErrorPrintingRAW {
            get {
                return ResourceManager.GetString("ProcessingErrorPrintingRAW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Impressão {0}: Erro ao imprimir. Erro: {1}.
        /// </summary>
        internal static string ProcessingErrorPrintingReport {
            get {
                return ResourceManager.GetString("ProcessingErrorPrintingReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao enviar para porta série {0}. Erro: {5}..
        /// </summary>
        internal static string ProcessingErrorWriteToSerialPort {
            get {
                return ResourceManager.GetString("ProcessingErrorWriteToSerialPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A executar ficheiro {0}.
        /// </summary>
        internal static string ProcessingExecutingFile {
            get {
                return ResourceManager.GetString("ProcessingExecutingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Comando recebido: {0}..
        /// </summary>
        internal static string ProcessingReceivedCommand {
            get {
                return ResourceManager.GetString("ProcessingReceivedCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Pacote recebido inválido..
        /// </summary>
        internal static string ProcessingReceivedInvalidPacket {
            get {
                return ResourceManager.GetString("ProcessingReceivedInvalidPacket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Serial Port: received &apos;{0}&apos;.
        /// </summary>
        internal static string ProcessingSerialPortReceive {
            get {
                return ResourceManager.GetString("ProcessingSerialPortReceive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Serial Port: sending &apos;{0}&apos;.
        /// </summary>
        internal static string ProcessingSerialPortSend {
            get {
                return ResourceManager.GetString("ProcessingSerialPortSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a SP: Programa terminado.
        /// </summary>
        internal static string ProcessingSerialPortSendWaitEndResponseSequence {
            get {
                return ResourceManager.GetString("ProcessingSerialPortSendWaitEndResponseSequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a SP: Programa a começar....
        /// </summary>
        internal static string ProcessingSerialPortSendWaitStartResponseSequence {
            get {
                return ResourceManager.GetString("ProcessingSerialPortSendWaitStartResponseSequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a SP: timeout={0}.
        /// </summary>
        internal static string ProcessingSerialPortSendWaitTimeout {
            get {
                return ResourceManager.GetString("ProcessingSerialPortSendWaitTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Debug mode, ignorando impressão do ficheiro {0}.
        /// </summary>
        internal static string ProcessingSkipAndWaitForDebugMode {
            get {
                return ResourceManager.GetString("ProcessingSkipAndWaitForDebugMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Debug mode e sem sugestão de cartão.
        /// </summary>
        internal static string ProcessingSkipForDebugMode {
            get {
                return ResourceManager.GetString("ProcessingSkipForDebugMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Porta série emulada {0} a aguardar dados.
        /// </summary>
        internal static string ProcessingStartListeningToPort {
            get {
                return ResourceManager.GetString("ProcessingStartListeningToPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Parado.
        /// </summary>
        internal static string ProcessingStopped {
            get {
                return ResourceManager.GetString("ProcessingStopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Parada automática..
        /// </summary>
        internal static string ProcessingStoppingAutomatically {
            get {
                return ResourceManager.GetString("ProcessingStoppingAutomatically", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Paragem manual.
        /// </summary>
        internal static string ProcessingStoppingManually {
            get {
                return ResourceManager.GetString("ProcessingStoppingManually", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Minimizar para aceder às definições.
        /// </summary>
        internal static string ProcessMinimize {
            get {
                return ResourceManager.GetString("ProcessMinimize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Abrir ficheiro de registos.
        /// </summary>
        internal static string ProcessOpenLogFile {
            get {
                return ResourceManager.GetString("ProcessOpenLogFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Parar.
        /// </summary>
        internal static string ProcessStop {
            get {
                return ResourceManager.GetString("ProcessStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Painel de Registos.
        /// </summary>
        internal static string ProcessTitle {
            get {
                return ResourceManager.GetString("ProcessTitle", resourceCulture);
            }
        }
    }
}
