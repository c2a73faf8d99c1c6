/*
 * Serves files from a folder over HTTP. start opens a listener on every local address and runs
 * StartListen on its own thread, which handles one connection at a time. Each request comes from a
 * single receive of up to 1024 bytes, and only GET is answered. The path is mapped under the
 * server root and checked to stay inside it, then sent through ResponseBuilder, or answered with a
 * 404. stop clears keepRunning, stops the listener and aborts the thread. MainForm sets ServerRoot
 * before each start.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Threading;

namespace WebServer
{
    class WebServer
    {
        private static WebServer INSTANCE = null;
        /// <summary>
        /// Fixed at the HTTP default; no member here changes it.
        /// </summary>
        private int port = Constants.DEFAULT_SERVER_PORT;
        private MainForm mainForm = null;

        private TcpListener myListener;
        private string serverRoot;

        private Thread processingThread = null;

        /// <summary>
        /// Set only after the thread has started, so stop does nothing if start threw before that
        /// point.
        /// </summary>
        private Boolean threadsStarted = false;
        /// <summary>
        /// Checked by the accept loop on each pass. stop clears it before closing the listener, so
        /// the loop exits instead of retrying.
        /// </summary>
        private Boolean keepRunning = false;

        private WebServer()
        {
            
        }

        public static WebServer getInstance()
        {
            if (INSTANCE == null)
            {
                INSTANCE = new WebServer();
            }
            return INSTANCE;
        }

        //properties
        public MainForm MainForm
        {
            set { mainForm = value; }
            get { return mainForm; }
        }

        public string ServerRoot
        {
            set { serverRoot = value; }
            get { return serverRoot; }
        }

        // methods

        public void start()
        {
            keepRunning = true;
            try
            {
                myListener = new TcpListener(IPAddress.Any, port);
                myListener.Start();

                processingThread = new Thread(new ThreadStart(StartListen));
                processingThread.Start();
                threadsStarted = true;
            }
            catch (Exception e)
            {
                Logger.getInstance().write(e.Message);
                Logger.getInstance().write(e.StackTrace);
            }
        }

        public void stop()
        {
            if (threadsStarted)
            {
                keepRunning = false;
                // Stopping the listener makes a blocked AcceptSocket throw; the loop then
                // continues and sees keepRunning false.
                myListener.Stop();
                processingThread.Abort();
                processingThread.Join(Constants.THREAD_WAIT_TIME); // wait max 1 second to stop the thread
            }
        }

        private void StartListen()
        {
            int iStartPos = 0;
            String sRequestedFile;
            while (keepRunning)
            {
                Socket mySocket = null;
                try
                {
                    // Blocks until a client connects; a failure is logged and the loop tries again
                    // while keepRunning holds.
                    mySocket = myListener.AcceptSocket();
                }
                catch (Exception e)
                {
                    Logger.getInstance().write("Not accepting connections: " + e.Message);
                    continue;
                }
                if (!mySocket.Connected)
                {
                    try
                    {
                        mySocket.Close();
                    }
                    catch (Exception e)
                    {
                        Logger.getInstance().write(e.Message);
                        Logger.getInstance().write(e.StackTrace);
                    }
                    continue;
                }
                try
                {
                    Logger.getInstance().write("Client Connected!! client IP=" + mySocket.RemoteEndPoint);
                    Byte[] bReceive = new Byte[1024];

                    // read all data in one received packet - 1 http request
                    mySocket.Receive(bReceive, bReceive.Length, 0);

                    // The whole 1024-byte buffer is decoded, so unused bytes become NUL
                    // characters; only the leading request line is used below.
                    string sBuffer = Encoding.ASCII.GetString(bReceive);

                    // Any method other than GET gets no response; the socket is just closed.
                    if (sBuffer.Substring(0, 3) != "GET")
                    {
                        Logger.getInstance().write("Client tried a POST method, rejecting...");
                        mySocket.Close();
                        continue;
                    }

                    // For "GET /docs/a.html HTTP/1.1", this yields the version "HTTP/1.1" and the
                    // request "GET /docs/a.html", cut just before the space.
                    int iSpacePos = sBuffer.IndexOf("HTTP", 1);
                    string sHttpVersion = sBuffer.Substring(iSpacePos, 8);

                    string sRequest = sBuffer.Substring(0, iSpacePos - 1);
                    sRequest = sRequest.Replace("\\", "/");

                    // A request with no dot and no trailing slash is treated as a folder, so "GET
                    // /docs" becomes "GET /docs/".
                    if ((sRequest.IndexOf(".") < 1) && (!sRequest.EndsWith("/")))
                        sRequest = sRequest + "/";

                    // For "GET /docs/a.html" the last slash is at 9, so the file name starts at
                    // 10.
                    iStartPos = sRequest.LastIndexOf("/") + 1;

                    String filePath;
                    GetFileNamesFromRequest(iStartPos, sRequest,
                        out sRequestedFile, out filePath);

                    // %20 is the only escape decoded; other percent escapes stay literal in the
                    // path.
                    filePath = filePath.Replace("%20", " ");

                    Logger.getInstance().write("Client wants to get:" + filePath);

                    // The containment test runs on the decoded path, so ".." segments that resolve
                    // outside the root get the same 404 as missing files.
                    if (!IsUnderServerRoot(filePath) || !(System.IO.File.Exists(filePath)))
                    {
                        // First Check if File Exists, else Send Not Found Header

                        string sResponse = "<h2>Requested path does not exists</h2><br />";

                        // The 404 header has an empty content type, and its length counts
                        // characters, which equals the ASCII byte count here.
                        ResponseBuilder.getInstance().SendHeader(sHttpVersion, "",
                            sResponse.Length, " 404 Not Found",
                                ref mySocket);
                        ResponseBuilder.getInstance().SendToBrowser(sResponse, ref mySocket);
                        mySocket.Close();
                    }
                    else
                    {
                        ResponseBuilder.getInstance().ReadFileAndSendResponse(mySocket,
                            sHttpVersion, sRequestedFile, filePath);
                        mySocket.Close();
                    }
                }
                catch (Exception e)
                {
                    // A bad request line, a reset client or an unreadable file ends this request only.
                    mySocket.Close();
                    Logger.getInstance().write(e.Message);
                    Logger.getInstance().write(e.StackTrace);
                }

            }
        }

        /// <summary>
        /// Splits the request into the requested file name and its full path under the server root
        /// </summary>
        private void GetFileNamesFromRequest(int iStartPos, string sRequest,
            out string requestedFileName, out String filePath)
        {
            // For "GET /docs/a.html" with start 10, the name is "a.html". The Substring length
            // LastIndexOf("/") - 3 spans from the first slash at 4 through the last, giving
            // "/docs/".
            requestedFileName = sRequest.Substring(iStartPos);
            string sFilePath = sRequest.Substring(sRequest.IndexOf("/"),
                                                  sRequest.LastIndexOf("/") - 3);
            // "GET /" yields "/", which maps to no subfolder. The path then equals the root, and
            // index.html is served instead.
            if (sFilePath.Equals("/"))
            {
                sFilePath = "";
            }
            else
            {
                sFilePath = sFilePath.Substring(1);
                // The leading slash is dropped and the rest converted to Windows separators:
                // "/docs/" becomes "docs\".
                sFilePath = sFilePath.Replace('/', '\\');
            }
            filePath = serverRoot + sFilePath + requestedFileName;

            if (filePath.Equals(serverRoot))
            {
                filePath = serverRoot + Constants.DEFAULT_FILE;
                requestedFileName = Constants.DEFAULT_FILE;
            }
        }

        /// <summary>
        /// Tells whether the resolved path lies inside the folder the server root refers to
        /// </summary>
        private bool IsUnderServerRoot(string filePath)
        {
            try
            {
                // With the separator the browse dialog appends, "C:\site\" + "x" resolves to a
                // file in the root, and its directory "C:\site" is the full root folder.
                string root = Path.GetDirectoryName(Path.GetFullPath(serverRoot + "x"));
                // Re-adding the separator keeps a root "C:\site" from also matching a sibling such
                // as "C:\site2\a.html".
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    root += Path.DirectorySeparatorChar;
                }
                // GetFullPath collapses "..", so "C:\site\..\secret.txt" fails this prefix test;
                // the comparison ignores case.
                return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // A path GetFullPath rejects counts as outside the root, so the request gets a
                // 404.
                return false;
            }
        }
    }

}
