/*
 * Row for an SQLite table holding one session's time, area id, and maximum and average
 * temperatures; ID is assigned on insert.
 */
namespace ThermoView
{
    using System;
    using SQLite;

    public class SessionResult
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public DateTime Timestamp { get; set; }
        public int AreaId { get; set; }
        public double MaxTemp { get; set; }
        public double AvgTemp { get; set; }
    }
}
