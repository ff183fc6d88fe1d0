/*
 * Transfer operations, numbered from 1; UploadController handles only the four upload kinds.
 */
namespace AutoFtp.Model
{
    public enum OperationType
    {
        Download = 1,
        DownloadWithDelete,
        Upload,
        UploadWithDelete,
        UploadAndArchive,
        UploadAndArchiveAttribute
    }
}
