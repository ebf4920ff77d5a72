/*
 * Fetches stored files through the web application's download handler and checks that each
 * ticket's download policy decides the answer. Stored writes a uniquely named temp file, and each
 * file set is created from such a file for a session id. Download sends a GET with the ticket id,
 * plus the USID name and value when one is given. Refusals come back as status 500.
 */
using System;
using System.IO;
using Enterprise.Tests.Part217;
using JalvoVan.Std.FileStorageManager;
using JalvoVan.Std.FileStorageManager.Service;
using Xunit;

namespace Enterprise.Tests.Part017
{
    public class DownloadTests
    {
        private static string Stored(string content)
        {
            string file = Path.Combine(Path.GetTempPath(), "fsm-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, content);
            return file;
        }

        private static string Download(string ticketId, string usid, out int status)
        {
            // A null usid sends an empty array, so the request carries no session id at all.
            return WebApplication.Send("GET", "/FileStorageManagerDownload.axd?id=" + ticketId, usid == null ? new string[0] : new[] { "USID", usid }, null, null, out status);
        }

        [Fact]
        public void AFileIsDownloadedByItsTicketAndAnUnknownTicketIsRefused()
        {
            WebApplication.UseItsSettings();
            string usid = "U" + Guid.NewGuid().ToString("N");
            StoredFileSet set = FileStorageManager.GetInstance().GetSessionFileStorage(usid).CreateStoredFileSet(Stored("the stored file"), null, new DownloadPolicy());
            int status;

            Assert.Equal("the stored file", Download(set.Ticket.Id, usid, out status));
            Assert.Equal(200, status);
            Download("no-such-ticket", usid, out status);
            Assert.Equal(500, status);
        }

        [Fact]
        public void TheDownloadPolicyDecidesWhoMayFetchTheFileAndUntilWhen()
        {
            WebApplication.UseItsSettings();
            string usid = "U" + Guid.NewGuid().ToString("N");
            ISessionFileStorage storage = FileStorageManager.GetInstance().GetSessionFileStorage(usid);
            DownloadPolicy anonymous = new DownloadPolicy();
            anonymous.URLAccess = URLAccessOptions.AnonymousUsers;
            DownloadPolicy expiring = new DownloadPolicy();
            // This policy allows five minutes, and the database update below moves the ticket's
            // creation time ten minutes back, so the ticket is already past its expiry when
            // fetched.
            expiring.ExpirationInMinutes = 5;
            StoredFileSet open = storage.CreateStoredFileSet(Stored("open"), null, anonymous);
            StoredFileSet authenticated = storage.CreateStoredFileSet(Stored("closed"), null, new DownloadPolicy());
            StoredFileSet expired = storage.CreateStoredFileSet(Stored("late"), null, expiring);
            // The ticket table is changed directly through Npgsql, so this test needs the
            // PostgreSQL database to be reachable.
            using (var connection = new Npgsql.NpgsqlConnection("Host=127.0.0.1;Username=catjsy;Password=catjsy;Database=catjsy"))
            using (var command = new Npgsql.NpgsqlCommand("UPDATE FSMTICKET SET CREATED = CREATED - INTERVAL '10 minutes' WHERE ID = @id", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@id", expired.Ticket.Id);
                command.ExecuteNonQuery();
            }
            int status;

            Assert.Equal("open", Download(open.Ticket.Id, null, out status));
            // The default policy refuses a call without a USID even though the ticket itself is
            // valid.
            Download(authenticated.Ticket.Id, null, out status);
            Assert.Equal(500, status);
            Download(expired.Ticket.Id, usid, out status);
            Assert.Equal(500, status);
        }
    }
}
