using System.Linq;
using Solnoro.Framework;

namespace Solnoro.Cms.Core.Domain
{
    public class WorkflowStatus : Enumeration
    {
        public static readonly WorkflowStatus Draft = new WorkflowStatus(1, "Draft");
        public static readonly WorkflowStatus Live = new WorkflowStatus(2, "Live");
        public static readonly WorkflowStatus Archived = new WorkflowStatus(3, "Archived");
        public static readonly WorkflowStatus Aktivan = new WorkflowStatus(4, "Aktivan");
        public static readonly WorkflowStatus NeAktivan = new WorkflowStatus(5, "NeAktivan");

        private WorkflowStatus(int value, string displayName)
            : base(value, displayName)
        {
        }

        /// <summary>
        /// Gets the status with that value, or none for a value that no status has (a status left out of an input).
        /// </summary>
        public static implicit operator WorkflowStatus(int value)
        {
            return GetAll<WorkflowStatus>().FirstOrDefault(x => x.Value == value);
        }
    }
}
