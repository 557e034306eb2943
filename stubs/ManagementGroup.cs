// Stand-in for the SCOM SDK: a management group is the text file <server name>.txt in the folder
// named by SCOM_STUB_DIR (the current folder when unset). One line per monitoring object, fields
// split by tabs: class display name, Name, DisplayName and, while it has a maintenance window, the
// window's end (UTC, round-trip format), reason and comment. Every change is written back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.EnterpriseManagement.Common;
using Microsoft.EnterpriseManagement.Configuration;
using Microsoft.EnterpriseManagement.Monitoring;

namespace Microsoft.EnterpriseManagement
{
    public class ManagementGroup : IDisposable
    {
        private readonly string path;
        internal readonly List<MonitoringObject> Objects = new List<MonitoringObject>();

        public ManagementGroup(string serverName)
        {
            path = Path.Combine(Environment.GetEnvironmentVariable("SCOM_STUB_DIR") ?? "", serverName + ".txt");
            if (!File.Exists(path))
            {
                throw new InvalidOperationException("The management server " + serverName + " can't be reached.");
            }
            foreach (string line in File.ReadAllLines(path).Where(l => l.Length > 0))
            {
                string[] fields = line.Split('\t');
                MaintenanceWindow window = fields.Length < 6 ? null : new MaintenanceWindow(
                    DateTime.Parse(fields[3], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                    (MaintenanceModeReason)Enum.Parse(typeof(MaintenanceModeReason), fields[4]), fields[5]);
                Objects.Add(new MonitoringObject(this, fields[0], fields[1], fields[2], window));
            }
            EntityTypes = new EntityTypeManagement(this);
            EntityObjects = new EntityObjectManagement(this);
        }

        public EntityTypeManagement EntityTypes { get; private set; }

        public EntityObjectManagement EntityObjects { get; private set; }

        internal void Save()
        {
            File.WriteAllLines(path, Objects.Select(o => string.Join("\t", o.Fields())));
        }

        // Nothing stays open between calls: the file is read in the constructor and written by Save.
        public void Dispose()
        {
        }
    }

    public class EntityTypeManagement
    {
        private readonly ManagementGroup group;

        internal EntityTypeManagement(ManagementGroup group)
        {
            this.group = group;
        }

        public IList<ManagementPackClass> GetClasses(ManagementPackClassCriteria criteria)
        {
            return group.Objects.Select(o => o.ClassName).Distinct()
                .Where(name => criteria.Matches("DisplayName", name))
                .Select(name => new ManagementPackClass(name)).ToList();
        }
    }

    public class EntityObjectManagement
    {
        private readonly ManagementGroup group;

        internal EntityObjectManagement(ManagementGroup group)
        {
            this.group = group;
        }

        public IList<T> GetObjectReader<T>(MonitoringObjectGenericCriteria criteria, ManagementPackClass managementPackClass, ObjectQueryOptions queryOptions) where T : MonitoringObject
        {
            return group.Objects.Where(o => o.ClassName == managementPackClass.DisplayName
                && criteria.Matches("Name", o.Name)).Cast<T>().ToList();
        }
    }
}
