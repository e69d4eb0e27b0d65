/*
 * Abstract store for an encoding configuration, with user and admin authentication, load, delete
 * and create operations. The authentication and load flags start false and are exposed read-only,
 * so only subclasses can change them. Each authentication method has one variant taking a useUI
 * flag and one without.
 */
using DataWriterLib.DataSource;

namespace DataWriterLib.ConfigurationStorage
{
    public abstract class ConfigurationStorage
    {
        protected bool isAuthenticated = false;
        protected bool isConfigurationLoaded = false;
        protected bool hasAdminRights = false;
        
        public bool IsAuthenticated
        {
            get { return isAuthenticated; }
        }

        public bool HasAdminRights
        {
            get { return hasAdminRights; }
        }

        public bool IsConfigurationLoaded
        {
            get { return isConfigurationLoaded; }
        }

        public EncodingTemplate EncodingTemplate { get; set; }

        public abstract void Authenticate(bool useUI);
        public abstract void Authenticate();
        public abstract void AuthenticateAdmin(bool useUI);
        public abstract void AuthenticateAdmin();
        public abstract void LoadConfiguration();
        public abstract void DeleteConfiguration();
        public abstract void CreateConfiguration();
    }
}
