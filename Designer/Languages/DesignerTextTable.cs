using System;

namespace Quaretix.InShop.Designer.Languages
{
    /// <summary>
    /// The designer's Czech texts, one entry "[id or key]=text" each, as LanguageManager reads them.
    /// </summary>
    public class DesignerTextTable
    {
        public readonly static String[] strings =
                    {
                        "[MainForm.Caption]=Návrhář e-shopu",
                        "[MainForm.Agendas]=Agendy",
                        "[MainForm.File]=&Soubor",
                        "[MainForm.Exit]=&Konec",
                        "[MainForm.Window]=&Okno",
                        "[MainForm.CloseAgenda]=&Zavřít agendu",
                        "[MainForm.Ready]=Připraveno",
                        "[MainForm.RecordsCount]=Záznamů: {0}, vybráno: {1}",
                        "[MainForm.Connected]=Připojeno k databázi {0}",
                        "[MainForm.ConnectionFailed]=Nelze se připojit k databázi: {0}",
                        "[MainForm.Error]=Chyba",
                        "[SQLFileSystem.FileDescription]=Soubor {0}",
                    };
    }
}
