/// <summary>
/// Two download callbacks: query the download file size and start the download.
/// </summary>
public interface IHSUDownloadEventListener
{
    void getDownloadFileSize();
    void startDownload();
}
