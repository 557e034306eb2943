// Stand-in for the SCOM SDK: a monitored object of the group file and its maintenance window.
using System;
using System.Globalization;
using Microsoft.EnterpriseManagement.Common;

namespace Microsoft.EnterpriseManagement.Monitoring
{
    public enum MaintenanceModeReason
    {
        PlannedOther,
        PlannedApplicationMaintenance,
        PlannedHardwareMaintenance,
        PlannedOperatingSystemReconfiguration,
        ApplicationInstallation,
        ApplicationUnresponsive,
        ApplicationUnstable,
        LossOfNetworkConnectivity,
        SecurityIssue,
        UnplannedApplicationMaintenance,
        UnplannedHardwareInstallation,
        UnplannedHardwareMaintenance,
        UnplannedOperatingSystemReconfiguration,
        UnplannedOther
    }

    public class MonitoringObjectGenericCriteria : Criteria
    {
        public MonitoringObjectGenericCriteria(string criteria) : base(criteria)
        {
        }
    }

    public class MaintenanceWindow
    {
        internal MaintenanceWindow(DateTime scheduledEndTime, MaintenanceModeReason reason, string comment)
        {
            ScheduledEndTime = scheduledEndTime;
            Reason = reason;
            Comment = comment;
        }

        public DateTime ScheduledEndTime { get; private set; }

        internal MaintenanceModeReason Reason { get; private set; }

        internal string Comment { get; private set; }
    }

    public class MonitoringObject
    {
        private readonly ManagementGroup group;
        private MaintenanceWindow window;

        internal MonitoringObject(ManagementGroup group, string className, string name, string displayName, MaintenanceWindow window)
        {
            this.group = group;
            this.window = window;
            ClassName = className;
            Name = name;
            DisplayName = displayName;
        }

        internal string ClassName { get; private set; }

        internal string Name { get; private set; }

        public string DisplayName { get; private set; }

        public bool InMaintenanceMode
        {
            get { return window != null && window.ScheduledEndTime > DateTime.UtcNow; }
        }

        /// <summary>
        /// traversalDepth is ignored and only this object gets a window, unlike SCOM, where
        /// Recursive also puts contained objects in maintenance mode.
        /// </summary>
        public void ScheduleMaintenanceMode(DateTime startTime, DateTime endTime, MaintenanceModeReason reason, string comment, TraversalDepth traversalDepth)
        {
            window = new MaintenanceWindow(endTime.ToUniversalTime(), reason, comment);
            group.Save();
        }

        public void StopMaintenanceMode(DateTime endTime, TraversalDepth traversalDepth)
        {
            window = new MaintenanceWindow(endTime.ToUniversalTime(), window.Reason, window.Comment);
            group.Save();
        }

        public MaintenanceWindow GetMaintenanceWindow()
        {
            return window;
        }

        internal string[] Fields()
        {
            return window == null ? new[] { ClassName, Name, DisplayName } : new[] { ClassName, Name, DisplayName,
                window.ScheduledEndTime.ToString("o", CultureInfo.InvariantCulture), window.Reason.ToString(), window.Comment };
        }
    }
}
