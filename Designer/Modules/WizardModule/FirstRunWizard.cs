using System.Drawing;
using Quaretix.InShop.Designer.Languages;

namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    /// <summary>
    /// The wizard of the first start: the start page, the shop's basic settings, the question
    /// whether the shop's server part exists, how to get one, and the settings of the
    /// communication with the server.
    /// </summary>
    public class FirstRunWizard : DefaultWizard
    {
        public FirstRunWizard()
        {
            LanguageManager texts = InstanceInfo.Infrastructure.LanguageManager;
            Text = texts.GetString(ProLightTranslationMap.ModuleLaunchFirstRunWizardTitle);
            DefaultCaption = Text;
            pbHeadLineIco.Image = global::WizardModule.Properties.Resources.pruvodce32;
            btnBack.Text = texts.GetString(1667);
            btnNext.Text = texts.GetString(1668);
            btnCancel.Text = texts.GetString(3628);
            ClientSize = new Size(640, 540);

            // In the order of the pages' NextPageKey; the first one added is shown first.
            AddWizardPage(new WizardPageStart());
            AddWizardPage(new BasicSettings());
            AddWizardPage(new QuestionForServer());
            AddWizardPage(new BasicInformation());
            AddWizardPage(new ServerComunicationSettings());
            StartWizard();
        }
    }
}
