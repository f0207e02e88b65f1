namespace Mobile.ViewModels.Troubleshooting
{
    public interface ITroubleshootingReportService
    {
        /// <summary>Writes the state of every troubleshooting provider to the log.</summary>
        void Report();
    }
}
