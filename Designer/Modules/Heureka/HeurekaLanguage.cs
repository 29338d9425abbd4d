/*
 * Pairs one language, or none for the shop-wide default, with its Heureka profile and a
 * switched-off flag, and writes that state back through UpdateInfrastructure.
 */
namespace Quaretix.InShop.Designer.Modules.Heureka
{
    using Quaretix.InShop.BusinessLayer;
    using Quaretix.InShop.Misc.Xml;

    public class HeurekaLanguage
    {
        public HeurekaProfile Profile { get; set; }

        public Language Language { get; set; }

        public bool Disabled { get; set; }
              

        /// <summary>
        /// Only clears the flag; EnableProfile is still needed to get a profile.
        /// </summary>
        public void SwitchOn()
        {
            Disabled = false;
        }        

        public void AssignFromProfile(HeurekaProfile defProfile)
        {            
            Profile.AssignFromProfile(defProfile, Language);            
        }

        /// <summary>
        /// Unlike DisableProfile, this also sets Disabled, so UpdateInfrastructure stores the
        /// disabled marker instead of a false flag.
        /// </summary>
        public void SwitchOff()
        {
            Disabled = true;
            Profile = null;            
        }

        /// <summary>
        /// For a real language, writes ProfileEnabled (the same key as HEUREKA_PROFILEENABLED),
        /// then writes the profile or, when there is none, clears that language's stored values.
        /// </summary>
        public void UpdateInfrastructure(HeurekaInfrastructure infrastructure)
        {
            if (Language != null)
            {
                if (Disabled)
                {
                    infrastructure.DefaultHeurekaSetting.SetTagLangValue("ProfileEnabled", Language.IDLanguage, HeurekaInfrastructure.DISABLED);
                    Profile = null;
                }
                else

                  infrastructure.DefaultHeurekaSetting.SetTagLangValue("ProfileEnabled", Language.IDLanguage, XmlFormatter.Format(Profile!=null));
               
            }            

            if (Profile != null)
                Profile.UpdateInfrastructure(infrastructure);
            else
                HeurekaProfile.ResetLangVersion(Language, infrastructure);
        }
        public void DisableProfile()
        { 
            Profile = null;
        } 
        
        /// <summary>
        /// A new profile starts empty rather than loaded from the infrastructure.
        /// </summary>
        public void EnableProfile()
        {
            if (Profile == null)
            {
                Profile = new HeurekaProfile(Language);
            }
        }        
    }

   
}
