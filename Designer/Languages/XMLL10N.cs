namespace Quaretix.InShop.Designer.Languages
{
    /// <summary>
    /// Ids of the newsletter agenda's texts in the text table (DesignerTextTable).
    /// </summary>
    public enum XMLL10N
    {
        TABS_Plugins = 4500,
        EXCHANGE_Caption = 4501,
        PLUGIN_EMAILING_ModuleNameIncl = 4502,
        PLUGIN_EMAILING_Balíčky = 4503,
        PLUGIN_EMAILING_Nastavení = 4504,
        PLUGIN_EMAILING_StavPředchozíhoOdesílání = 4505,
        PLUGIN_EMAILING_Datum = 4506,
        PLUGIN_EMAILING_Stav = 4507,
        PLUGIN_EMAILING_PočetOdeslanýchZpráv = 4508,
        PLUGIN_EMAILING_PočetNeodeslanýchZpráv = 4509,
        PLUGIN_EMAILING_TextPředchozíhoOdesílání = 4510,
        PLUGIN_EMAILING_SpustitDokončeníZprávy = 4511,
        PLUGIN_EMAILING_OdesláníNovéZprávyONovinkách = 4512,
        PLUGIN_EMAILING_PředOdesláníZobrazitNáhled = 4513,
        PLUGIN_EMAILING_OdeslatZprávu = 4514,
        PLUGIN_EMAILING_OdeslatZpravu = 4515,
        PLUGIN_EMAILING_Texty = 4516,
        PLUGIN_EMAILING_NovinkyNeregistrovanýmZákazníkům = 4517,
        PLUGIN_EMAILING_VeStavu = 4518,
        PLUGIN_EMAILING_Dokončen = 4519,
        PLUGIN_EMAILING_PředitePrávěTestZpráv = 4520,
        PLUGIN_EMAILING_OdeslatTestovacíZprávu = 4521,
        PLUGIN_EMAILING_TestZprávy = 4522
    }

    /// <summary>
    /// Ids of error messages in the text table.
    /// </summary>
    public enum ErrMsgRows
    {
        AnyNote = 4530,
        PluginRunning = 4531,
        ErrExchange = 4532
    }

    /// <summary>
    /// Ids of information messages in the text table.
    /// </summary>
    public enum InfMsgRows
    {
        InfoUpdateComplete = 4540,
        InfoCanceled = 4541,
        InfoPartiallyCompleted = 4542,
        InfoCaption = 4543
    }
}
