/*
 * Writes HTTP responses to a client socket. ReadFileAndSendResponse picks a content type from the
 * file extension and reads the whole file into memory. It then sends a header built by SendHeader,
 * followed by the body. Every send goes through SendToBrowser, which writes only while the socket
 * reports connected and logs failures instead of throwing. The class is a lazily created singleton
 * with no state of its own.
 */
using System;
using System.Text;
using System.IO;
using System.Net.Sockets;

namespace WebServer
{
    class ResponseBuilder
    {
        private static ResponseBuilder INSTANCE = null;

        private ResponseBuilder()
        {
        }

        public static ResponseBuilder getInstance()
        {
            if (INSTANCE == null)
            {
                INSTANCE = new ResponseBuilder();
            }
            return INSTANCE;
        }

        public void ReadFileAndSendResponse(Socket mySocket, String sHttpVersion,
            String requestedFileName, String filePath)
        {
            int iTotBytes = 0;

            // The extension is taken after the last dot, so "a.tar.gz" gives "gz". The lookup is
            // case-sensitive, so "PNG" falls back to text/html.
            int idotPos = requestedFileName.LastIndexOf('.');
            if (idotPos < 0)
            {
                idotPos++;
            }
            idotPos++;
            string fileExtension = requestedFileName.Substring(idotPos);

            string mimeType = MimeTypes.getInstance().getMimeType(fileExtension);

            FileStream fs = new FileStream(filePath, FileMode.Open,
                FileAccess.Read, FileShare.Read);
            BinaryReader reader = new BinaryReader(fs);
            // The buffer is sized to the file length. The loop keeps reading until Read returns 0,
            // since one Read may return fewer bytes than asked.
            byte[] bytes = new byte[fs.Length];
            int read;
            while ((read = reader.Read(bytes, iTotBytes, bytes.Length - iTotBytes)) != 0)
            {
                iTotBytes = iTotBytes + read;
            }
            reader.Close();

            fs.Close();

            // Content-Length is the count of bytes actually read into the buffer.
            SendHeader(sHttpVersion, mimeType,
                iTotBytes, " 200 OK", ref mySocket);
            SendToBrowser(bytes, ref mySocket);
        }

        public void SendHeader(string sHttpVersion, string sMIMEHeader,
            int iTotBytes, string sStatusCode, ref Socket mySocket)
        {
            String sBuffer = "";
            // The status text carries its own leading space, so "HTTP/1.1" + " 200 OK" forms the
            // status line. The blank line after Content-Length ends the header.
            sBuffer = sBuffer + sHttpVersion + sStatusCode + "\r\n";
            sBuffer = sBuffer + "Server: host01.example\r\n";
            sBuffer = sBuffer + "Content-Type: " + sMIMEHeader + "\r\n";
            sBuffer = sBuffer + "Accept-Ranges: bytes\r\n";
            sBuffer = sBuffer + "Content-Length: " + iTotBytes + "\r\n\r\n";

            byte[] bSendData = Encoding.ASCII.GetBytes(sBuffer);

            SendToBrowser(bSendData, ref mySocket);
        }

        public void SendToBrowser(String sData, ref Socket mySocket)
        {
            SendToBrowser(Encoding.ASCII.GetBytes(sData), ref mySocket);
        }

        public void SendToBrowser(Byte[] bSendData, ref Socket mySocket)
        {
            try
            {
                // A socket that is no longer connected is skipped with a log entry rather than an
                // exception.
                if (mySocket.Connected)
                {
                    if (mySocket.Send(bSendData, bSendData.Length,
                             SocketFlags.None) == -1)
                    {
                        Logger.getInstance().write("Socket Error cannot Send Packet");
                    }
                }
                else
                    Logger.getInstance().write("Connection Dropped....");
            }
            catch (Exception e)
            {
                Logger.getInstance().write(e.Message);
                Logger.getInstance().write(e.StackTrace);
            }
        }
    }
}
