using System;

namespace DesktopServer.Services
{
    public interface ILogZipService
    {
        /// <summary>
        /// Zips up all log files whose create date + content dates are within the given date period
        /// </summary>
        /// <param name="startDate">Inclusive start date</param>
        /// <param name="endDate">Inclusive end date</param>
        /// <param name="zipOutputPath">Path for zip file to output to</param>
        void GetZipArchiveForDateRange(DateTime startDate, DateTime endDate, string zipOutputPath);

    }
}
