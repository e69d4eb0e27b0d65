/*
 * Holds one operator's two credential pairs and maps either pair to the numeric user name and
 * password.
 */
namespace CALRIVEX.control.GUI.MainWindow
{
    class OperatorInfo
    {
        private string numericUserName;
        private string numericPassword;
        private string ASMUserName;
        private string ASMPassword;

        public void setUserInfo(string argNumericUserName, string argNumericPassword, string argASMUserName, string argASMUserPassword)
        {
            this.numericUserName = argNumericUserName;
            this.numericPassword = argNumericPassword;
            this.ASMUserName = argASMUserName;
            this.ASMPassword = argASMUserPassword;
        }

        public string getNumericInfo(string argASMUserName, string argASMPassword)
        {
            // Either pair stored by setUserInfo matches, and both return the numeric name and
            // password joined by a comma, for example "7,1234"; anything else returns null. Before
            // setUserInfo all fields are null, so two null arguments match.
            if (argASMUserName == this.ASMUserName && argASMPassword == this.ASMPassword)
            {
                return this.numericUserName + "," + this.numericPassword;
            }
            else if (argASMUserName == this.numericUserName && argASMPassword == this.numericPassword)
            {
                return this.numericUserName + "," + this.numericPassword;
            }
            return null;
        }
    }
}
