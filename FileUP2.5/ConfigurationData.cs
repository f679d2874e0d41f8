/*
 * Holds the application's settings as a plain object graph: folder paths, one certificate path and
 * password, a system selector and feature switches at the top, plus one nested object per
 * integration and per operational area. Every property has an initializer, so a newly constructed
 * instance has no null strings, lists or nested objects unless a caller later assigns null.
 * Nothing here loads, saves or checks values; callers read and write them through the public
 * setters. Extra certificates go in a list whose entries each pair a file, a password and a CNPJ
 * root.
 */
using System.Collections.Generic;

namespace FileUP2._5
{
    public class ConfigurationData
    {
        /// <summary>
        /// Input and output folders default to empty strings, so code reading them should treat ""
        /// as unset rather than expect null.
        /// </summary>
        public string PastaEntrada { get; set; } = "";
        public string PastaSaida { get; set; } = "";
        public string CertificadoPath { get; set; } = "";
        /// <summary>
        /// This path and password describe a single certificate; further certificates are kept
        /// separately in the MultiplosCertificados list of CertificadoInfo.
        /// </summary>
        public string CertificadoSenha { get; set; } = "";
        /// <summary>
        /// Sistema is the only top-level string with a non-empty default; it is free text, so any
        /// comparison against it must match the exact spelling stored.
        /// </summary>
        public string Sistema { get; set; } = "ESL Cloud";
        public bool SalvaNomeNF { get; set; } = false;
        public bool IntegraNFServico { get; set; } = false;
        public bool FirstPageOnly { get; set; } = false;
        public bool Code39 { get; set; } = false;
        public bool DocumentosDiversos { get; set; } = false;
        /// <summary>
        /// CheckaDocumentos is the only top-level switch that starts enabled; every other top-level
        /// bool starts false.
        /// </summary>
        public bool CheckaDocumentos { get; set; } = true;
        public bool UploadLocal { get; set; } = false;
        public bool LoginSupabase { get; set; } = false;
        public bool IA { get; set; } = false;
        
        // Configurações para múltiplos certificados
        public List<CertificadoInfo> MultiplosCertificados { get; set; } = new List<CertificadoInfo>();
        
        // Configurações ESL Cloud
        public ESLCloudConfig ESLCloud { get; set; } = new ESLCloudConfig();
        
        // Configurações de integração empresarial
        public LanverenConfig Lanveren { get; set; } = new LanverenConfig();
        /// <summary>
        /// Each integration object is created eagerly and every one has Habilitado defaulting to
        /// false, so that flag, not whether the object exists, is what tells if an integration is
        /// on.
        /// </summary>
        public MOTMSConfig MOTMS { get; set; } = new MOTMSConfig();
        public BrudamConfig Brudam { get; set; } = new BrudamConfig();
        public GalnetoConfig Galneto { get; set; } = new GalnetoConfig();
        public RuntecConfig Runtec { get; set; } = new RuntecConfig();
        public SSWConfig SSW { get; set; } = new SSWConfig();
        public OCIConfig OCI { get; set; } = new OCIConfig();
        public MultiCTeConfig MultiCTe { get; set; } = new MultiCTeConfig();
        public SupabaseConfig Supabase { get; set; } = new SupabaseConfig();
        
        // Configurações de performance e sistema
        public PerformanceConfig Performance { get; set; } = new PerformanceConfig();
        public LogsConfig Logs { get; set; } = new LogsConfig();
        public SecurityConfig Security { get; set; } = new SecurityConfig();
        public BackupConfig Backup { get; set; } = new BackupConfig();
        public NotificationsConfig Notifications { get; set; } = new NotificationsConfig();
        public MaintenanceConfig Maintenance { get; set; } = new MaintenanceConfig();
    }

    /// <summary>
    /// One entry of the certificate list; all three fields start empty and CNPJRaiz is a plain
    /// string with no format check.
    /// </summary>
    public class CertificadoInfo
    {
        public string Arquivo { get; set; } = "";
        public string Senha { get; set; } = "";
        public string CNPJRaiz { get; set; } = "";
    }

    public class ESLCloudConfig
    {
        public bool Habilitado { get; set; } = false;
        public string Token { get; set; } = "";
        public string Tenant { get; set; } = "";
        public string URL { get; set; } = "https://api.eslcloud.com.br";
        /// <summary>
        /// Timeout is an int of 30000 with no unit stated here, unlike
        /// PerformanceConfig.TimeoutGeral, whose comment gives seconds.
        /// </summary>
        public int Timeout { get; set; } = 30000;
    }

    public class LanverenConfig
    {
        public bool Habilitado { get; set; } = false;
        public string Usuario { get; set; } = "";
        public string Senha { get; set; } = "";
        public string Empresa { get; set; } = "";
    }

    public class MOTMSConfig
    {
        public bool Habilitado { get; set; } = false;
        public string API { get; set; } = "https://api.motms.com.br";
        public string Chave { get; set; } = "";
    }

    public class BrudamConfig
    {
        public bool Habilitado { get; set; } = false;
        public string Configuracao { get; set; } = "";
    }

    public class GalnetoConfig
    {
        public bool Habilitado { get; set; } = false;
        public string Endpoint { get; set; } = "";
    }

    public class RuntecConfig
    {
        public bool Habilitado { get; set; } = false;
        public string Servico { get; set; } = "";
    }

    /// <summary>
    /// SSWConfig carries only the enable flag and no connection data.
    /// </summary>
    public class SSWConfig
    {
        public bool Habilitado { get; set; } = false;
    }

    public class OCIConfig
    {
        public bool Habilitado { get; set; } = false;
        public string Tenancy { get; set; } = "";
        public string User { get; set; } = "";
        /// <summary>
        /// Region starts with a preset value while Tenancy, User and Bucket start empty, so
        /// enabling this block without filling them leaves empty identifiers.
        /// </summary>
        public string Region { get; set; } = "us-ashburn-1";
        public string Bucket { get; set; } = "";
    }

    public class MultiCTeConfig
    {
        public bool Habilitado { get; set; } = false;
        public string Server { get; set; } = "";
        public string Database { get; set; } = "";
        public string Auth { get; set; } = "";
    }

    public class SupabaseConfig
    {
        public bool Habilitado { get; set; } = false;
        public string URL { get; set; } = "https://your-project.supabase.co";
        public string Key { get; set; } = "";
        /// <summary>
        /// Table and Schema start with non-empty defaults, while Key starts empty.
        /// </summary>
        public string Table { get; set; } = "documentos";
        public string Schema { get; set; } = "public";
    }

    public class PerformanceConfig
    {
        /// <summary>
        /// MaxThreads and ProcessamentoParalelo are independent values; nothing here ties them
        /// together or rejects a zero or negative thread count.
        /// </summary>
        public int MaxThreads { get; set; } = 4;
        public int MemoryLimit { get; set; } = 1024; // MB
        public int TimeoutGeral { get; set; } = 30; // segundos
        public bool ProcessamentoParalelo { get; set; } = true;
    }

    public class LogsConfig
    {
        /// <summary>
        /// NivelLog is a string rather than an enum, so any level name is accepted; DiasRetencao
        /// counts days.
        /// </summary>
        public string NivelLog { get; set; } = "Info";
        public int DiasRetencao { get; set; } = 30;
        public bool LogDetalhado { get; set; } = false;
    }

    public class SecurityConfig
    {
        public bool CriptografiaAvancada { get; set; } = false;
        /// <summary>
        /// ValidacaoCertificado is the only SecurityConfig switch that defaults to true.
        /// </summary>
        public bool ValidacaoCertificado { get; set; } = true;
        public bool AuditoriaCompleta { get; set; } = false;
        public bool ModoSeguro { get; set; } = false;
    }

    public class BackupConfig
    {
        public bool BackupAutomatico { get; set; } = false;
        /// <summary>
        /// The setter accepts any int, including zero or negative intervals.
        /// </summary>
        public int IntervaloBackup { get; set; } = 24; // horas
    }

    public class NotificationsConfig
    {
        public bool Notificacoes { get; set; } = false;
        /// <summary>
        /// EmailNotificacoes holds a single address string, not a list.
        /// </summary>
        public string EmailNotificacoes { get; set; } = "admin@empresa.com";
        public bool NotificarErros { get; set; } = true;
    }

    public class MaintenanceConfig
    {
        /// <summary>
        /// LimpezaAutomatica starts on while ManutencaoAgendada starts off.
        /// </summary>
        public bool LimpezaAutomatica { get; set; } = true;
        public bool ManutencaoAgendada { get; set; } = false;
    }
}
