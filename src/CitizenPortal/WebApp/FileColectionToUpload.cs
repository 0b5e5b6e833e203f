/*
 * Holds the name, path and content type of one file to upload.
 */
namespace CitizenPortal.WebApp
{
    public class FileColectionToUpload
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string ContentType { get; set; }
    }
}
