/*
 * Streams the file at UpdateUri into DownloadFilePath in 80 KiB chunks and reports percent
 * progress while it writes. DownloadCompleted fires exactly once per Download call, from the
 * finally block, even when the request fails or is cancelled. CancelDownload and Download share
 * the UpdateData flag and the current token source. Exceptions such as a failed status or a
 * cancellation still reach the caller after DownloadCompleted(false).
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.Controller
{
    /// <summary>
    /// Downloads the new version from the update server into the local download file
    /// </summary>
    public class UpdateDownloader
    {
        private readonly UpdateData _data;
        private CancellationTokenSource _cancellation;

        /// <summary>Download progress in percent</summary>
        public event EventHandler<int> DownloadProgressChanged;

        /// <summary>True when the file is complete</summary>
        public event EventHandler<bool> DownloadCompleted;

        public UpdateDownloader(UpdateData data)
        {
            _data = data;
        }

        public async Task Download()
        {
            _data.DownloadWasCancelled = false;
            // A new source for each call, so a cancel from an earlier run doesn't stop this one; a
            // CancelDownload before the first Download only sets the flag.
            _cancellation = new CancellationTokenSource();
            bool completed = false;
            try
            {
                using (var client = new HttpClient())
                using (var response = await client.GetAsync(_data.UpdateUri, HttpCompletionOption.ResponseHeadersRead, _cancellation.Token))
                {
                    // Throws before File.Create runs, so an existing download file is left
                    // untouched on an HTTP error status.
                    response.EnsureSuccessStatusCode();
                    long? total = response.Content.Headers.ContentLength;
                    long received = 0;
                    using (var source = await response.Content.ReadAsStreamAsync(_cancellation.Token))
                    using (var target = File.Create(_data.DownloadFilePath))
                    {
                        var buffer = new byte[81920];
                        int count;
                        while ((count = await source.ReadAsync(buffer, 0, buffer.Length, _cancellation.Token)) > 0)
                        {
                            await target.WriteAsync(buffer, 0, count, _cancellation.Token);
                            received += count;
                            // A null length compares false here, and a zero length also skips
                            // this, so progress is only reported when the server sent a positive
                            // Content-Length.
                            if (total > 0)
                            {
                                // Example: 40,960 of 81,920 bytes received gives 4,096,000 /
                                // 81,920 = 50.
                                DownloadProgressChanged?.Invoke(this, (int)(received * 100 / total.Value));
                            }
                        }
                    }
                    // With no length header, any stream that ended without an exception counts as
                    // complete. A connection that closes early with fewer bytes than announced
                    // gives false without throwing.
                    completed = total == null || received == total.Value;
                }
            }
            finally
            {
                DownloadCompleted?.Invoke(this, completed);
            }
        }

        public void CancelDownload()
        {
            _data.DownloadWasCancelled = true;
            _cancellation?.Cancel();
        }
    }
}
