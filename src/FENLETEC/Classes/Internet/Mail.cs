/*
 * Sends plain-text mail, optionally with one Base64-encoded file attached, through an SmtpClient
 * the class owns. Setting host, port, login, password or the authentication flag writes straight
 * through to the current client. Switching UzywajDomyslnegoKonta replaces that client with a new
 * one: either the built-in account's client or one rebuilt from the stored host, port and
 * credentials. Before each instance send, TestConnectionToHost opens its own TCP connection and
 * checks the server's 220 greeting and 250 reply to HELO, and a failed check returns false without
 * sending. The static SendS overloads skip that check and build a client with a fixed built-in
 * account on every call.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.Internet
{
    public class Mail
    {
        /// <summary>
        /// Host as last set through AdresSMTP or as read back from the client by the constructor;
        /// turning UzywajDomyslnegoKonta off rebuilds the client on it.
        /// </summary>
        private string host;
        /// <summary>
        /// A negative port falls back to 587, and the field is then read back from the client, so
        /// the getter and the client agree; for example, setting -1 gives 587 in both.
        /// </summary>
        public int PortSMTP
        {
            get { return port; }
            set
            {
                if (value < 0) smtpClient.Port = 587;
                else smtpClient.Port = value;
                port = smtpClient.Port;
            }
        }
        private int port;
        public string AdresSMTP
        {
            get { return host; }
            set
            {
                host = value;
                smtpClient.Host = host;
            }
        }
        /// <summary>
        /// Each change rebuilds the client's credentials with the current authentication flag, so
        /// login and password can be set in either order.
        /// </summary>
        public string Ligin
        {
            get
            {
                return login;
            }
            set
            {
                login = value;
                updateCredentionals(uwierzytelnianie);
            }
        }
        public string Hasło
        {
            get
            {
                return haslo;
            }
            set
            {
                haslo = value;
                updateCredentionals(uwierzytelnianie);
            }
        }
        /// <summary>
        /// Turning it on installs a NetworkCredential from the stored login and password; turning
        /// it off sets the client's credentials to null.
        /// </summary>
        public bool Uwierzytelnianie
        {
            get { return uwierzytelnianie; }
            set
            {
                uwierzytelnianie = value;
                updateCredentionals(value);
            }
        }
        /// <summary>
        /// Every assignment, even of the same value, replaces smtpClient; the new client gets only
        /// host, port, credentials and SSL as set below.
        /// </summary>
        public bool UzywajDomyslnegoKonta
        {
            get { return wewnwtrzeKonto; }
            set
            {
                wewnwtrzeKonto = value;
                if (value)
                {
                    // The built-in account ignores the stored host, port and login; those fields
                    // keep their values and are used again when the flag goes back to false.
                    smtpClient = new SmtpClient("smtp.mail.example", 587);
                    smtpClient.Credentials = new System.Net.NetworkCredential("licenses@mail.example", "<password>");
                    smtpClient.EnableSsl = true;
                }
                else
                {                    
                    // The client is rebuilt from the stored fields, and the credentials are
                    // reapplied so the current authentication flag takes effect on the new client.
                    smtpClient = new SmtpClient(host, port);
                    updateCredentionals(uwierzytelnianie);
                    smtpClient.EnableSsl = true;
                }
            }
        }
        public bool ParametersOK { get; set; }
        public bool TestOK { get; set; }
        /// <summary>
        /// The parameter shadows the field of the same name; callers pass either the field or the
        /// value that was just assigned to it.
        /// </summary>
        private void updateCredentionals(bool uwierzytelnianie)
        {
            if (uwierzytelnianie) smtpClient.Credentials = new System.Net.NetworkCredential(login, haslo);
            else smtpClient.Credentials = null;
        }
        private string login;
        private string haslo;
        private bool uwierzytelnianie;
        private bool wewnwtrzeKonto = false;

        /// <summary>
        /// This is the one client used by the instance Send methods and by TestConnectionToHost;
        /// UzywajDomyslnegoKonta replaces it.
        /// </summary>
        private SmtpClient smtpClient;

        /// <summary>
        /// The client gets no host here, and login, password and the authentication flag keep their
        /// defaults until the setters or Setup assign them.
        /// </summary>
        public Mail()
        {
            smtpClient = new SmtpClient();
            smtpClient.EnableSsl = true;
        }
        public Mail(string host, int port, string login, string haslo, bool uwierzytelnianie)
        {
            // When the host fails this check, the client is created without host or port, and the
            // given host and port are dropped.
            if (Walidacja.SprawdzUrl(host))
            {
                if (port >= 0)
                {
                    smtpClient = new SmtpClient(host, port);
                }
                else
                {
                    // A negative port leaves the library's default port on the client.
                    smtpClient = new SmtpClient(host);
                }
            }
            else
            {
                smtpClient = new SmtpClient();
            }

            // Host and port are read back from the client, so they hold what it actually uses
            // rather than the arguments.
            this.host = smtpClient.Host;
            this.port = smtpClient.Port;
            this.login = login;
            this.haslo = haslo;
            this.uwierzytelnianie = uwierzytelnianie;
            updateCredentionals(uwierzytelnianie);
            smtpClient.EnableSsl = true;
            // Timeout is in milliseconds: 30 s.
            smtpClient.Timeout = 30000;
        }
        /// <summary>
        /// Sprawedza stan połączenia z usługodwacą poczty
        /// </summary>
        /// <returns>Zwraca true w przypadku powodzenia</returns>
        public bool TestConnectionToHost()
        {                        
            try
            {                
                // The client's server: the built-in account's one when UzywajDomyslnegoKonta is set.
                IPHostEntry hostEntry = Dns.GetHostEntry(smtpClient.Host);                                     
                // Only the first resolved address is tried; an empty list throws and ends up in
                // the catch.
                IPEndPoint endPoint = new IPEndPoint(hostEntry.AddressList[0], smtpClient.Port);
                
                using (Socket socket = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
                {
                    socket.Connect(endPoint);

                    // The server must send its 220 greeting before HELO is sent.
                    if (!CheckResponse(socket, 220))
                    {
                        return false;
                    }
                    // Perform HELO to SMTP Server and get Response
                    SendData(socket, string.Format("HELO {0}\r\n", Dns.GetHostName()));
                    // 250 is the accepted reply to HELO; no mail is sent on this connection, and
                    // the using block closes it.
                    if (!CheckResponse(socket, 250))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception)
            {
            }
            // Any exception, whether from DNS, connecting, sending or parsing the reply code,
            // makes the test return false.
            return false;
        }
        /// <summary>
        /// A second connection is opened by the test before sending; an invalid sender or recipient
        /// throws from MailAddress or To.Add before the try, so it reaches the caller instead of
        /// returning false.
        /// </summary>
        public bool Send(string nadawca,string[] adresaci, string temat, string tresc)
        {
            if (!TestConnectionToHost()) return false;
            MailMessage mailMessage = new MailMessage();
            MailAddress mailAddress = new MailAddress(nadawca);
            mailMessage.From = mailAddress;
            foreach (string s in adresaci)
            {
                // Each string may itself hold several comma-separated addresses, since
                // MailAddressCollection.Add accepts such a list.
                mailMessage.To.Add(s);
            }
            mailMessage.Subject = temat;
            mailMessage.Body = tresc;
            try
            {
                smtpClient.Send(mailMessage);
            }
            catch (Exception)
            {
                return false;

            }
            return true;
        }        
        /// <summary>
        /// Works like the plain Send, plus one attachment read from the given path; a missing file
        /// throws from the Attachment constructor outside the try.
        /// </summary>
        public bool Send(string nadawca, string[] adresaci, string temat, string tresc, string zalaczikFile)
        {
            if (!TestConnectionToHost()) return false;
            MailMessage mailMessage = new MailMessage();
            MailAddress mailAddress = new MailAddress(nadawca);
            mailMessage.From = mailAddress;
            foreach (string s in adresaci)
            {
                mailMessage.To.Add(s);
            }
            Attachment attachment = new Attachment(zalaczikFile);
            attachment.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            mailMessage.Attachments.Add(attachment);
            mailMessage.Subject = temat;
            mailMessage.Body = tresc;
            try
            {
                smtpClient.Send(mailMessage);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Releases the attachment's file.
                mailMessage.Dispose();
            }
            return true;
        }
        /// <summary>
        /// Wysyła dane 
        /// </summary>
        private void SendData(Socket socket, string data)
        {
            // Encoding.ASCII turns any non-ASCII character of the host name into '?'.
            byte[] dataArray = Encoding.ASCII.GetBytes(data);
            socket.Send(dataArray, 0, dataArray.Length, SocketFlags.None);
        }
        /// <summary>
        /// Sprawdza odpowiedź
        /// </summary>
        private bool CheckResponse(Socket socket, int expectedCode)
        {
            // Waits up to 10 s for data; a silent server gives false.
            for (int i = 0; socket.Available == 0; i++)
            {
                if (i == 100) return false;
                // The loop polls 100 times at 100 ms each before giving up.
                System.Threading.Thread.Sleep(100);
            }

            byte[] responseArray = new byte[1024];
            // Reads at most 1024 bytes of what is available now.
            socket.Receive(responseArray, 0, Math.Min(socket.Available, responseArray.Length), SocketFlags.None);
            // The whole 1024-byte buffer is decoded, but only its first three characters are used.
            string responseData = Encoding.ASCII.GetString(responseArray);
            // A reply starts with its three-digit code, so "220 ready" gives 220; non-numeric
            // leading characters throw, and TestConnectionToHost's catch turns that into false.
            int responseCode = Convert.ToInt32(responseData.Substring(0, 3));
            if (responseCode == expectedCode)
            {
                return true;
            }
            return false;
        }

        #region Metoda statyczna
        /// <summary>
        /// Metoda statyczna (Należy zadbac o stan połączenia lub do budowwania wiadomości)
        /// Używana gdy do wysyłania wiadomosci nei moemy wykorzystaj połączenia sekwencyjnego
        /// </summary>
        public static bool SendS(string nadawca, string[] adresaci, string temat, string tresc)
        {
            // No SMTP greeting test is made here, only the Conection check; a new client with the
            // fixed built-in account is created for this one message.
            if (!Conection.IsConnectedToInternet()) return false;
            MailMessage mailMessage = new MailMessage();
            MailAddress mailAddress = new MailAddress(nadawca);
            mailMessage.From = mailAddress;
            foreach (string s in adresaci)
            {
                mailMessage.To.Add(s);
            }
            mailMessage.Subject = temat;
            mailMessage.Body = tresc;
            SmtpClient smtpClient = new SmtpClient("smtp.mail.example", 587);
            smtpClient.Credentials = new System.Net.NetworkCredential("licenses@mail.example", "<password>");
            smtpClient.EnableSsl = true;
            try
            {
                smtpClient.Send(mailMessage);
            }
            catch (Exception)
            {
                return false;

            }
            return true;
        }
        /// <summary>
        /// Metoda statyczna (Należy zadbac o stan połączenia lub do budowwania wiadomości)
        /// Używana gdy do wysyłania wiadomosci nei moemy wykorzystaj połączenia sekwencyjnego
        /// </summary>
        public static bool SendS(string nadawca, string[] adresaci, string temat, string tresc, string zalaczikFile)
        {
            if (!Conection.IsConnectedToInternet()) return false;
            MailMessage mailMessage = new MailMessage();
            MailAddress mailAddress = new MailAddress(nadawca);
            mailMessage.From = mailAddress;
            foreach (string s in adresaci)
            {
                mailMessage.To.Add(s);
            }
            // A missing file throws here, outside the try, so the exception reaches the caller.
            Attachment attachment = new Attachment(zalaczikFile);
            attachment.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            mailMessage.Attachments.Add(attachment);
            mailMessage.Subject = temat;
            mailMessage.Body = tresc;
            SmtpClient smtpClient = new SmtpClient("smtp.mail.example", 587);
            smtpClient.Credentials = new System.Net.NetworkCredential("licenses@mail.example", "<password>");
            smtpClient.EnableSsl = true;
            try
            {
                smtpClient.Send(mailMessage);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Releases the attachment's file and the client's connection.
                mailMessage.Dispose();
                smtpClient.Dispose();
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Ustawia wstępne parametry
        /// </summary>
        /// <returns>true w przypadku powodzenia</returns>
        public bool Setup(Uslugodawca uslugodawca)
        {
            // Values go through the property setters so each one reaches the current client.
            // Uwierzytelnianie comes last, so the final credential follows the new flag with the
            // new login and password.
            AdresSMTP = uslugodawca.MailSMTP;
            // A negative MailPort becomes 587 in the setter.
            PortSMTP = uslugodawca.MailPort;
            Ligin = uslugodawca.MailLogin;
            Hasło = uslugodawca.MailHaslo;
            Uwierzytelnianie = uslugodawca.MailUwierzytenianie;
            // The result reflects only the HELO test against the server, not an actual send.
            return TestConnectionToHost();
        }        
    }
}
