/*
 * Holds the closing details of a grievance, all as strings.
 */
using System;
namespace CitizenPortalLib.DataStructs
{
    public class FC_DT
    {
        public String GrievanceReferenceNumber;
        public String GrievanceRegistrationNumber;
        /// <summary>
        /// The date is text, so its format is set elsewhere.
        /// </summary>
        public String ClosingDate;
        public String ClosingRemarks;
        public String FinalDocument;
    }
}
