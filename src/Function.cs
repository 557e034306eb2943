/*
 * Wraps Operations Manager SDK calls that start, stop or report maintenance mode for monitoring
 * objects, and keeps the chosen management server in the current user's registry. Each maintenance
 * method connects to the named management group, finds classes whose display name equals the
 * selected class, and gathers the objects of those classes whose Name equals the server. It then
 * acts on each object and builds a message in the shared newreturn field, which it shows in one
 * message box at the end. Registry load and save share that same field, and a failed load falls
 * back to saving a placeholder server name.
 */
using System;
using System.Collections.Generic;
using Microsoft.EnterpriseManagement;
using Microsoft.EnterpriseManagement.Monitoring;
using Microsoft.EnterpriseManagement.Common;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.EnterpriseManagement.Configuration;
namespace MMTool
{
    /// <summary>
    /// Each public method reports its result to the user by message box and not by return value,
    /// except LoadManagementServer, which also returns the text.
    /// </summary>
    class Function
    {
        private string newserver;
        private string newmanagementserver;
        private double newminutes;
        private string newdescription;
        /// <summary>
        /// Message buffer shared by every method; the last assignment before the final message box
        /// is what the user sees.
        /// </summary>
        private string newreturn;
        private string newselclass;
        private string newcategory;
        /// <summary>
        /// Leaves newreturn null, which the IsNullOrEmpty checks treat the same as empty.
        /// </summary>
        public Function()
        {
            newserver = "";
            newmanagementserver = "";
            newdescription = "";
            newminutes = 0;
            newselclass = "";
            newcategory= "";
        }
        public Function(string server, string managementserver, double minutes, string description, string selclass, string category)
        {
            newserver = server;
            newmanagementserver = managementserver;
            newminutes = minutes;
            newdescription = description;
            newselclass = selclass;
            newcategory = category;
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a single-quoted criteria literal, e.g.
        /// "db'01" becomes "db''01"; null becomes an empty string.
        /// </summary>
        private static string EscapeCriteria(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        /// <summary>
        /// Its parameters share the fields' names and shadow them, so every value used here comes
        /// from the arguments.
        /// </summary>
        public void StartMaintenanceMode(string newserver, string newmanagementserver, double newminutes, string newdescription, string newselclass, string newcategory)
        {
            try
            {
                // Category strings with no matching case, including null and "PlannedOther"
                // itself, keep this default.
                MaintenanceModeReason maintenanceModeCategory = MaintenanceModeReason.PlannedOther;
                switch (newcategory)
                {

                    case "PlannedApplicationMaintenance":
                        maintenanceModeCategory = MaintenanceModeReason.PlannedApplicationMaintenance;
                        break;
                    case "PlannedHardwareMaintenance":
                        maintenanceModeCategory = MaintenanceModeReason.PlannedHardwareMaintenance;
                        break;
                    case "PlannedOperatingSystemReconfiguration":
                        maintenanceModeCategory = MaintenanceModeReason.PlannedOperatingSystemReconfiguration;
                        break;
                    case "ApplicationInstallation":
                        maintenanceModeCategory = MaintenanceModeReason.ApplicationInstallation;
                        break;
                    case "ApplicationUnresponsive":
                        maintenanceModeCategory = MaintenanceModeReason.ApplicationUnresponsive;
                        break;
                    case "ApplicationUnstable":
                        maintenanceModeCategory = MaintenanceModeReason.ApplicationUnstable;
                        break;
                    case "LossOfNetworkConnectivity":
                        maintenanceModeCategory = MaintenanceModeReason.LossOfNetworkConnectivity;
                        break;
                    case "SecurityIssue":
                        maintenanceModeCategory = MaintenanceModeReason.SecurityIssue;
                        break;
                    case "UnplannedApplicationMaintenance":
                        maintenanceModeCategory = MaintenanceModeReason.UnplannedApplicationMaintenance;
                        break;
                    case "UnplannedHardwareInstallation":
                        maintenanceModeCategory = MaintenanceModeReason.UnplannedHardwareInstallation;
                        break;
                    case "UnplannedHardwareMaintenance":
                        maintenanceModeCategory = MaintenanceModeReason.UnplannedHardwareMaintenance;
                        break;
                    case "UnplannedOperatingSystemReconfiguration":
                        maintenanceModeCategory = MaintenanceModeReason.UnplannedOperatingSystemReconfiguration;
                        break;
                    case "UnplannedOther":
                        maintenanceModeCategory = MaintenanceModeReason.UnplannedOther;
                        break;
                    default:
                        break;
                }
                // Disposing the group closes the connection whether the loops finish or throw.
                using (ManagementGroup mg = new ManagementGroup(newmanagementserver))
                {
                    MessageBox.Show("Creating a maintenance window for computer " + newserver);


                    // Matches classes by display name, so zero, one or several classes can come
                    // back, and the loop below runs once per class.
                    string stringCriteria = "DisplayName = '" + EscapeCriteria(newselclass) + "'";
                    ManagementPackClassCriteria predicate = new ManagementPackClassCriteria(stringCriteria);
                    IList<ManagementPackClass> allEntityClassesInMG = mg.EntityTypes.GetClasses(predicate);

                    // This will be a list of objects we are going to put in maintenance mode
                    List<MonitoringObject> objectsIWantToPutInMaintenanceMode = new List<MonitoringObject>();
                    // One criteria object is reused for every class query, so only objects whose
                    // Name equals the server are read from each class.
                    MonitoringObjectGenericCriteria genericCriteria = new MonitoringObjectGenericCriteria(string.Format("Name= '" + EscapeCriteria(newserver) + "'"));
                    // Iterate over all the classes I care about and grab the associated managed entities
                    foreach (ManagementPackClass mpc in allEntityClassesInMG)
                    {
                        // Objects from every matching class are merged into one list before any
                        // are changed.
                        objectsIWantToPutInMaintenanceMode.AddRange(mg.EntityObjects.GetObjectReader<MonitoringObject>(
                            genericCriteria,
                            mpc, ObjectQueryOptions.Default));
                    }

                    // Now put all of our objects in maintenance mode for the requested number of minutes
                    foreach (MonitoringObject mo in objectsIWantToPutInMaintenanceMode)
                    {
                        // Objects already in maintenance keep their existing window and only
                        // report its end time.
                        if (!mo.InMaintenanceMode)
                        {
                            DateTime startTime = DateTime.UtcNow;
                            // UtcNow is read again here, so with newminutes = 30 the window ends
                            // 30 minutes after the current time, within the gap between the two
                            // reads.
                            DateTime endTime = DateTime.UtcNow.AddMinutes(newminutes);

                            // Recursive traversal extends the window to the objects that mo
                            // contains.
                            mo.ScheduleMaintenanceMode(startTime, endTime, maintenanceModeCategory, newdescription, TraversalDepth.Recursive);
                            // Math.Round uses banker's rounding, so 45.6 shows as "46" and 2.5
                            // shows as "2"; each loop pass overwrites the text, so only the last
                            // object's message is shown.
                            newreturn = mo.DisplayName + " set in maintenance mode for " + Math.Round(newminutes, 0).ToString() + " minutes.";
                        }
                        else
                        {
                            MaintenanceWindow mw = mo.GetMaintenanceWindow();
                            DateTime mwFinish = mw.ScheduledEndTime;
                            // ScheduledEndTime is converted to local time only for display.
                            newreturn = mo.DisplayName + " already in maintenance mode until " + mwFinish.ToLocalTime();


                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any SDK or connection failure replaces the result text with the exception
                // message.
                newreturn = ex.Message;
            }
            // Reached empty when nothing was written, for example when no class or no object
            // matched the selection.
            if (String.IsNullOrEmpty(newreturn))
            {

                newreturn = "Maintenance mode could not be set. Please check your class or computer selection.";
                
            }
            MessageBox.Show(newreturn);
        }

        public void StopMaintenanceMode(string newmanagementserver, string newserver, string newselclass)
        {

            try
            {
                // Opens a new connection for each call; nothing is cached between calls.
                using (ManagementGroup mg = new ManagementGroup(newmanagementserver))
                {
              
                    MessageBox.Show("Stopping maintenance mode for computer " + newserver);
                
                    string stringCriteria = "DisplayName = '" + EscapeCriteria(newselclass) + "'";
                    ManagementPackClassCriteria predicate = new ManagementPackClassCriteria(stringCriteria);
                    IList<ManagementPackClass> allEntityClassesInMG = mg.EntityTypes.GetClasses(predicate);

                    // This will be a list of objects we are going to take out of maintenance mode
                    List<MonitoringObject> objectsIWantToPutOutOfMaintenanceMode = new List<MonitoringObject>();
                    MonitoringObjectGenericCriteria genericCriteria = new MonitoringObjectGenericCriteria(string.Format("Name= '" + EscapeCriteria(newserver) + "'"));
                    // Iterate over all the classes I care about and grab the associated managed entities
                    foreach (ManagementPackClass mpc in allEntityClassesInMG)
                    {
                        // Collects the matching objects from every class before stopping any of
                        // them.
                        objectsIWantToPutOutOfMaintenanceMode.AddRange(mg.EntityObjects.GetObjectReader<MonitoringObject>(
                           genericCriteria,
                           mpc, ObjectQueryOptions.Default));
                    }
                    foreach (MonitoringObject mo in objectsIWantToPutOutOfMaintenanceMode)
                    {
                        // Objects not in maintenance are left untouched and only reported.
                        if(mo.InMaintenanceMode)
                        { 
                            // Ends the window as of now and, through recursive traversal, for the
                            // contained objects as well.
                            mo.StopMaintenanceMode(DateTime.UtcNow, TraversalDepth.Recursive);
                            newreturn = mo.DisplayName + " set out of maintenance mode.";
                        }
                        else
                        {
                            // As with the start path, a later object's message replaces this one.
                            newreturn = mo.DisplayName + " not in maintenance mode.";

                        }

                    }
                }
                

            }
            catch (Exception ex)
            {
                newreturn = ex.Message;
            }
            if(String.IsNullOrEmpty(newreturn))
            {

                newreturn = "Maintenance mode could not be stopped. Please check your class or computer selection.";

            }
            MessageBox.Show(newreturn);

        }
        /// <summary>
        /// Read-only: it reports window end times but schedules and stops nothing.
        /// </summary>
        public void GetMaintenanceModeStatus(string newmanagementserver, string newserver, string newselclass)
        {
            try
            {
                using (ManagementGroup mg = new ManagementGroup(newmanagementserver))
                {

                    MessageBox.Show("Trying to get maintenance mode window for server " + newserver);

                    string stringCriteria = "DisplayName = '" + EscapeCriteria(newselclass) + "'";
                    ManagementPackClassCriteria predicate = new ManagementPackClassCriteria(stringCriteria);
                    IList<ManagementPackClass> allEntityClassesInMG = mg.EntityTypes.GetClasses(predicate);

                    // This will be a list of objects whose maintenance mode we are going to check
                    List<MonitoringObject> objectsIWantToCheck = new List<MonitoringObject>();
                    MonitoringObjectGenericCriteria genericCriteria = new MonitoringObjectGenericCriteria(string.Format("Name= '" + EscapeCriteria(newserver) + "'"));
                    // Iterate over all the classes I care about and grab the associated managed entities
                    foreach (ManagementPackClass mpc in allEntityClassesInMG)
                    {

                        objectsIWantToCheck.AddRange(mg.EntityObjects.GetObjectReader<MonitoringObject>(
                           genericCriteria,
                           mpc, ObjectQueryOptions.Default));
                    }

                    foreach (MonitoringObject mo in objectsIWantToCheck)
                    {
                        // For several matching objects, only the status of the last one enumerated
                        // reaches the message box.
                        if (!mo.InMaintenanceMode)
                        {
                            newreturn = "Server " + mo.DisplayName + " is not in maintenance mode.";
                        }
                        else if (mo.InMaintenanceMode)
                        {
                            MaintenanceWindow mw = mo.GetMaintenanceWindow();
                            DateTime mwFinish = mw.ScheduledEndTime;
                            // Same wording as the start path, which is used when the window
                            // already exists.
                            newreturn = mo.DisplayName + " already in maintenance mode until " + mwFinish.ToLocalTime();
                        }
                    
                    }
                }


            }
            catch (Exception ex)
            {
                // Connection or query errors become the displayed status text.
                newreturn = ex.Message;
            }
            if (String.IsNullOrEmpty(newreturn))
            {
                
                newreturn = "Could not get maintenance mode. Please check your class or computer selection.";
            }
            MessageBox.Show(newreturn);
        }
        /// <summary>
        /// Persists the server name for later runs, which LoadManagementServer reads back.
        /// </summary>
        public void SetManagementServer(string newmanagementserver)
        {
            try
            {
                // CreateSubKey opens the key if it exists and creates it otherwise, under the
                // current user's hive.
                using (RegistryKey regkey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\MMTool"))
                {

                    if (regkey != null)
                    {
                        // Stored as a string value named ManagementServer and overwritten on every
                        // call.
                        regkey.SetValue("ManagementServer", newmanagementserver);
                        newreturn = "Management server set to: " + newmanagementserver;
                        regkey.Close();
                    }
                }


            }
            catch (Exception ex)
            {
                newreturn = ex.Message;
            }
            // Shown on success and on failure; if the key came back null, newreturn keeps whatever
            // it held before.
            MessageBox.Show(newreturn);
        }
        /// <summary>
        /// Returns the saved server name, or the placeholder text when none can be read.
        /// </summary>
        public string LoadManagementServer()
        {
            try
            {
                // Uses CreateSubKey instead of OpenSubKey, so the key exists after the first load
                // even if nothing was ever saved.
                using (RegistryKey regkey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\MMTool"))
                {
                    if (regkey != null)
                    {
                        // When the value is absent, GetValue yields null and ToString throws,
                        // which sends control to the catch block below.
                        newreturn = regkey.GetValue("ManagementServer").ToString();
                        regkey.Close();
                    }
                }
            }
            catch (Exception)
            {
                
                // The placeholder becomes both the return value and the stored server name.
                newreturn = "Set SCOM Management Server";
                Function functionsetmanagementserver = new Function();
                // A separate instance saves the placeholder, so that instance's own newreturn is
                // changed and this one's is not; the save also shows its own message box.
                functionsetmanagementserver.SetManagementServer(newreturn);
            }
            return newreturn;
        }
    }
}
