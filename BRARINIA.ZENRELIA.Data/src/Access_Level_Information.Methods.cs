/*
 * Changes the shared access level and then notifies any subscribers through the matching event.
 */
namespace BRARINIA.ZENRELIA.Data
{
    public static partial class AccessLevelInformation
    {
        public static void Authorize(string Password)
        {
            // A password matching neither string leaves CurrentLevel unchanged, yet OnAuthorize
            // still fires.
            if (Password == "<LEVEL1_PASSWORD>")
                CurrentLevel = 1;
            else if (Password == "<LEVEL2_PASSWORD>")
                CurrentLevel = 2;

            if (_OnAuthorize != null)
                _OnAuthorize();
        }

        public static void Unauthorize()
        {
            CurrentLevel = 0;

            if (_OnUnauthorize != null)
                _OnUnauthorize();
        }
    }
}
