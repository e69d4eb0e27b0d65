namespace DataWriterLib.DataSource
{
	/// <summary>
	/// This enum describes all stage of the data source
	/// </summary>
	public enum DataSourceStage
	{
		/// <summary>
		/// This stage is used to get a new record in the data source
		/// </summary>
		BeforeRecordProduction,

		/// <summary>
		/// This stage is used to update the record with manual input data
		/// </summary>
		AfterManualInput,

		/// <summary>
		/// This stage is used to write data to the data source before the current process step
		/// </summary>
		BeforeProcessStep,

		/// <summary>
		/// This stage is used to write data to the data source after the process success
		/// </summary>
		AfterProcessStepSuccess,

		/// <summary>
		/// This stage is used to write data to the data source after a process step
		/// </summary>
		AfterProcessStep,

		/// <summary>
		/// This step is used to write data to the data source after an external service has processed data
		/// </summary>
		AfterService,

		/// <summary>
		/// This stage is used to write data to the data source after the record production success
		/// </summary>
		AfterRecordProductionSuccess,

		/// <summary>
		/// This stage is used to write data to the data source after the record production
		/// </summary>
		AfterRecordProduction,
	}
}
