namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// Class to manage AnalogueInput
    /// </summary>
    public class AnalogueInputController : AlveVikDataController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AnalogueInputController"/> class.
        /// </summary>
        /// <param name="dataAccess">The data access.</param>
        public AnalogueInputController(AlveVikDataAccess dataAccess)
        {
            // The base constructor is the protected parameterless one, so the data access is
            // assigned here.
            this.dataAccess = dataAccess;
        }
    }
}
