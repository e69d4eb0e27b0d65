namespace Solrovia.ApplicationServer.Common.CommandManagement.Interfaces
{
    using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
    using Solrovia.ApplicationServer.Common.Enums;

    /// <summary>
    /// Abstraction of all ICommand class
    /// </summary>
    /// <example>
    /// This example shows how to create an implementation.
    /// <code lang="C#">
    /// public class SampleClass : ICommand
    /// {
    ///   public CommandWindowType WndType
    ///   {
    ///     get { return CommandWindowType.None; }
    ///   }
    /// 
    ///   public int SiteNumber
    ///   {
    ///     get; set;
    ///   }
    /// 
    ///    public int ObjectId
    ///   {
    ///     get; set;
    ///   }
    /// 
    ///   public int TimeToLive
    ///   {
    ///     get { return 0; }
    ///   }
    /// 
    ///   public string Code
    ///   {
    ///     get { return string.Empty; }
    ///   }
    /// 
    ///   public string Name
    ///   {
    ///     get { return string.Empty; }
    ///   }
    /// 
    ///   public ActivityRights RequiredRights
    ///   {
    ///     get;
    ///     set;
    ///   }
    /// 
    ///   public string HelpString
    ///   {
    ///     get { return string.Empty; }
    ///   }
    /// }
    /// </code>
    /// </example>
    public interface ICommand
    {
        /// <summary>
        /// Gets the type of command window
        /// </summary>
        CommandWindowType WndType { get; }

        /// <summary>
        /// Gets or sets the site number
        /// </summary>
        int SiteNumber { get; set; }

        /// <summary>
        /// Gets or sets the Object ID
        /// </summary>
        int ObjectId { get; set; }

        /// <summary>
        /// Gets the timeout value in seconds
        /// </summary>
        int TimeToLive { get; }

        /// <summary>
        /// Gets the command code
        /// </summary>
        string Code { get; }

        /// <summary>
        /// Gets the command name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets or sets the right required for execution
        /// </summary>
        ActivityRights RequiredRights { get; set; }

        /// <summary>
        /// Gets the help string
        /// </summary>
        string HelpString { get; }
    }
}
