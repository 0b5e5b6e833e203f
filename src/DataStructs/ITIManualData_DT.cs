/*
 * Holds one manually entered industrial-training student record, including training period and
 * certificate details. Every field is a public string.
 */
namespace CitizenPortalLib.DataStructs
{
    public class ITIManualData_DT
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
        public string CreatedBy;
        public string TrainingType;
        /// <summary>
        /// Training dates and DOB are strings, so no date check happens when they are set.
        /// </summary>
        public string TrainingFrom;
        public string TrainingTo;
        public string ExamYear;
        public string DOB;
        public string CertificateNo;
    }
}
