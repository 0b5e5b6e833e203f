/*
 * Holds one row of a grievance status view: grievance details, latest action, rating and the
 * handling officer's contact details. It uses auto-properties rather than fields, so code that
 * reads only properties can see the values.
 */
using System;

namespace CitizenPortalLib.DataStructs
{
    public class RIViewStatusResult_DT
    {
        public string RegistrationNumber { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// DateOfReceipt and DateOfAction are non-nullable, so an unset date reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DateOfReceipt { get; set; }
        public string ReceivingOrg { get; set; }
        public string GrievanceDetails { get; set; }
        public string GrievanceDocument { get; set; }
        public string CurrentStatus { get; set; }
        public DateTime DateOfAction { get; set; }
        public string Reason { get; set; }
        public string Remark { get; set; }
        public string ReplyDocument { get; set; }
        public string Rating { get; set; }
        public string RatingText { get; set; }
        public string ToOrg { get; set; }
        public string OfficerName { get; set; }
        public string OfficerDesignation { get; set; }
        public string OfficerAddress { get; set; }
        public string OfficerEmail { get; set; }
        public string OfficerPhone { get; set; }
    }
}
