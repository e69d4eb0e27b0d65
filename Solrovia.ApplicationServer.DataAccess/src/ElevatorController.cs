namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// Class to manage elevators
    /// </summary>
    public class ElevatorController : AlveVikDataController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElevatorController"/> class.
        /// </summary>
        /// <param name="dataAccess">The data access.</param>
        public ElevatorController(AlveVikDataAccess dataAccess)
        {
            // The base constructor is the protected parameterless one, so the data access is
            // assigned here.
            this.dataAccess = dataAccess;
        }
    }
}
