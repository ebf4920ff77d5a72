/*
 * Posts multipart uploads to the web application's file storage handler, using tickets created in
 * this process, and then checks what was stored. Each test loads the application's settings, makes
 * a fresh session id and a stored file set, and puts that set's ticket id in the upload URL. The
 * tests expect the file under /tmp/jalvovan/uploads, then the session id, the ticket id and the
 * file name. Multipart builds the body; Upload sends it with an optional USID header and returns
 * the HTTP status.
 */
using System;
using System.IO;
using System.Text;
using Enterprise.Tests.Part217;
using JalvoVan.Std.FileStorageManager.Service;
using Xunit;

namespace Enterprise.Tests.Part029
{
    public class UploadTests
    {
        /// <summary>
        /// Builds two parts: a comment field holding first, and the file as text/plain. Each part
        /// opens with --boundary and CRLF, and the final boundary ends with --. ASCII encoding
        /// turns non-ASCII characters into question marks, which is why the non-ASCII test builds
        /// its own body.
        /// </summary>
        public static byte[] Multipart(string boundary, string fileName, string content)
        {
            return Encoding.ASCII.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"comment\"\r\n\r\nfirst\r\n--" + boundary +
                "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + fileName + "\"\r\nContent-Type: text/plain\r\n\r\n" + content + "\r\n--" + boundary + "--\r\n");
        }

        /// <summary>Uploads the file to the ticket through the web application's upload URL; returns the HTTP status.</summary>
        public static int Upload(string usid, string ticketId, string fileName, string content)
        {
            int status;
            // A null usid sends an empty header list, so no USID goes with the request.
            WebApplication.Send("POST", "/FileStorageManager/Upload.axd?id=" + ticketId, usid == null ? new string[0] : new[] { "USID", usid },
                Multipart("XyZ123", fileName, content), "multipart/form-data; boundary=XyZ123", out status);
            return status;
        }

        [Fact]
        public void AMultipartUploadIsStoredUnderItsTicket()
        {
            WebApplication.UseItsSettings();
            // The N format gives 32 hex digits with no hyphens, so every test gets its own session
            // and its own upload folder.
            string usid = "U" + Guid.NewGuid().ToString("N");
            ISessionFileStorage storage = FileStorageManager.GetInstance().GetSessionFileStorage(usid);
            StoredFileSet set = storage.CreateStoredFileSet(null, new UploadPolicy(), new DownloadPolicy());

            Assert.Equal(200, Upload(usid, set.Ticket.Id, "report.txt", "line one\r\nline two"));

            string stored = storage.GetStoredFileTicketSetByTicketId(set.Ticket.Id).Ticket.Filename;
            Assert.Equal(Path.Combine("/tmp/jalvovan/uploads", usid, set.Ticket.Id, "report.txt"), stored);
            Assert.Equal("line one\r\nline two", File.ReadAllText(stored));
        }

        [Fact]
        public void AFileNameWithNonAsciiLettersKeepsItsName()
        {
            WebApplication.UseItsSettings();
            string usid = "U" + Guid.NewGuid().ToString("N");
            ISessionFileStorage storage = FileStorageManager.GetInstance().GetSessionFileStorage(usid);
            StoredFileSet set = storage.CreateStoredFileSet(null, new UploadPolicy(), new DownloadPolicy());
            // Encoded by hand as UTF-8 so the Ü reaches the server as UTF-8 bytes; this part has
            // no Content-Type line.
            byte[] body = Encoding.UTF8.GetBytes("--XyZ123\r\nContent-Disposition: form-data; name=\"file\"; filename=\"Übersicht.txt\"\r\n\r\nx\r\n--XyZ123--\r\n");
            int status;
            WebApplication.Send("POST", "/FileStorageManager/Upload.axd?id=" + set.Ticket.Id, new[] { "USID", usid }, body, "multipart/form-data; boundary=XyZ123", out status);

            Assert.Equal(200, status);
            Assert.Equal(Path.Combine("/tmp/jalvovan/uploads", usid, set.Ticket.Id, "Übersicht.txt"), storage.GetStoredFileTicketSetByTicketId(set.Ticket.Id).Ticket.Filename);
        }

        [Fact]
        public void TheTicketGivesTheUserAndAFolderNameCannotLeaveIt()
        {
            WebApplication.UseItsSettings();
            string usid = "U" + Guid.NewGuid().ToString("N");
            StoredFileSet set = FileStorageManager.GetInstance().GetSessionFileStorage(usid).CreateStoredFileSet(null, new UploadPolicy(), null);

            // No USID header is sent, yet the file is expected in the folder of the ticket's user.
            // Only escape.txt is kept from the name, inside the ticket folder, with the leading
            // ../.. dropped.
            Assert.Equal(200, Upload(null, set.Ticket.Id, "../../escape.txt", "x"));
            Assert.True(File.Exists(Path.Combine("/tmp/jalvovan/uploads", usid, set.Ticket.Id, "escape.txt")));
            Assert.False(File.Exists("/tmp/jalvovan/escape.txt"));
        }

        [Fact]
        public void ATicketWithoutUploadPolicyOrOfAnotherUserTakesNoFile()
        {
            WebApplication.UseItsSettings();
            string usid = "U" + Guid.NewGuid().ToString("N");
            ISessionFileStorage storage = FileStorageManager.GetInstance().GetSessionFileStorage(usid);
            // A null upload policy makes a set that has only a download policy.
            StoredFileSet downloadOnly = storage.CreateStoredFileSet(null, null, new DownloadPolicy());
            StoredFileSet upload = storage.CreateStoredFileSet(null, new UploadPolicy(), new DownloadPolicy());

            Assert.Equal(500, Upload(usid, downloadOnly.Ticket.Id, "a.txt", "a"));
            Assert.Equal(500, Upload("someone-else", upload.Ticket.Id, "a.txt", "a"));
            // Neither refused upload may create even the session's folder.
            Assert.False(Directory.Exists(Path.Combine("/tmp/jalvovan/uploads", usid)));
        }
    }
}
