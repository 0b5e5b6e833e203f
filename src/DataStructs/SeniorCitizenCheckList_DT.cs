/*
 * Holds checklist results for a senior citizen application, keyed by service and application IDs.
 */
using System;

namespace CitizenPortalLib.DataStructs
{
    public class SeniorCitizenCheckList_DT
    {
        public String ServiceID;
        public String AppID;
        public String CreatedBy;
        /// <summary>
        /// Checklist items are ints that default to zero when not assigned.
        /// </summary>
        public int Photograph;
        public int PresentAddress;
        public int OriginalAadhar;
        public int Mobile;
        public int AnyCriminalCase;
    }
}
