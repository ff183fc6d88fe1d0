/*
 * Holds the single general setting; XmlSerializer fills it through the parameterless constructor
 * and public property.
 */
namespace AutoFtp.Model
{
    public class GeneralConfig
    {
        public bool OnlyLogErrors { get; set; }

        public GeneralConfig(bool onlyLogErrors)
        {
            OnlyLogErrors = onlyLogErrors;
        }

        // Parameterless constructor needed for xml serializable
        public GeneralConfig()
        {
        }
    }
}
