/*
 * Holds one manually entered technical-education student record as public string fields, with no
 * conversion or checks.
 */
namespace CitizenPortalLib.DataStructs
{
    public class DTEManualData_DT
    {
        public string ServiceID;
        public string AppID;
        public string RegistrationNo;
        public string Session;
        public string AdmissionYear;
        public string PassingYear;
        public string BranchName;
        public string InstituteName;
        public string StudentName;
        public string FatherName;
        public string Division;
        /// <summary>
        /// Semester data travels as one string, not a collection.
        /// </summary>
        public string SemesterXML;
        public string CreatedBy;
    }
}
