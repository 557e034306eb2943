// Stand-in for the SCOM SDK: the criteria and options that MMTool passes to its queries. A criteria
// string has the form Property = 'value', where a doubled quote stands for one quote.
using System;

namespace Microsoft.EnterpriseManagement.Common
{
    public enum TraversalDepth
    {
        Recursive
    }

    public class ObjectQueryOptions
    {
        public static readonly ObjectQueryOptions Default = new ObjectQueryOptions();
    }

    public abstract class Criteria
    {
        private readonly string property;
        private readonly string value;

        protected Criteria(string criteria)
        {
            int equals = criteria.IndexOf('=');
            int open = criteria.IndexOf('\'', equals + 1);
            int close = criteria.LastIndexOf('\'');
            if (equals < 0 || open < 0 || close <= open)
            {
                throw new ArgumentException("Criteria not understood: " + criteria);
            }
            property = criteria.Substring(0, equals).Trim();
            value = criteria.Substring(open + 1, close - open - 1).Replace("''", "'");
        }

        internal bool Matches(string name, string actual)
        {
            return property == name && value == actual;
        }
    }
}

namespace Microsoft.EnterpriseManagement.Configuration
{
    public class ManagementPackClass
    {
        internal ManagementPackClass(string displayName)
        {
            DisplayName = displayName;
        }

        internal string DisplayName { get; private set; }
    }

    public class ManagementPackClassCriteria : Common.Criteria
    {
        public ManagementPackClassCriteria(string criteria) : base(criteria)
        {
        }
    }
}
