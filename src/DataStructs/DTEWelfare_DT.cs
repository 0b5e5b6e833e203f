/*
 * Holds one welfare application record as public fields: applicant, bank account, department
 * action and sanction amount.
 */
using System;

namespace CitizenPortalLib.DataStructs
{
    public class DTEWelfare_DT
    {
        public string DeptAction;
        /// <summary>
        /// The amount is a string, so any numeric parsing happens wherever it is read.
        /// </summary>
        public string SanctionAmount;
        public string CreatedBy;
        public string ModifiedBy;
        /// <summary>
        /// Both timestamps are nullable and stay null until assigned.
        /// </summary>
        public Nullable<DateTime> CreatedOn;
        public Nullable<DateTime> ModifiedOn;
        public string ServiceID;
        public string AppID;
        public string Name;
        public string RegistrationNo;
        public string Semester;
        public string Year;
        public string Branch;
        public string MobileNo;
        public string NameOfAccountHolder;
        public string AccountNumber;
        public string IFSCCode;
        public string KeyField;
    }
}
