/*
 * Defines string constants for resource objects (two field names and an application code) and an
 * enum that classifies a resource as 1 or 2.
 */
using System.Data.Common;
using System.Data.OleDb;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.CalviMex.Events;
using SELRIVAN.Common.CalviMex.Common;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.RSC
{
    public class ResourceObjectRule
    {
        public const string OBJECT_CLASS_FIELD = "SELRIVAN_RSC_ResourceObject";
        public const string OBJECT_CLASS2_FIELD = "ObjectType";

        public const string APPLICATION_CODE = "RSC";

        /// <summary>
        /// Explicit values 1 and 2 are used, so any stored number maps back to these members.
        /// </summary>
        public enum ResourceTypeEnum
        {
            Organization = 1,
            Employee = 2
        }
    }
}
