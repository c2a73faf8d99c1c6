using System.Collections.Generic;

namespace WebServer
{
    /// <summary>
    /// Maps a file extension, without the dot, to the Content-Type sent for it.
    /// </summary>
    class MimeTypes
    {
        /// <summary>
        /// Created lazily with no locking; MainForm's constructor creates it on the UI thread
        /// before the server can run.
        /// </summary>
        private static MimeTypes INSTANCE = null;
        /// <summary>
        /// Keys use the default case-sensitive comparer, so "JPG" misses the "jpg" entry and is
        /// served as the default type.
        /// </summary>
        private Dictionary<string, string> mimeTypes = new Dictionary<string, string>();

        /// <summary>
        /// Add throws on a duplicate key, so each extension may appear only once; a repeat would
        /// make this constructor, and with it MainForm's, throw.
        /// </summary>
        private MimeTypes()
        {
            // Values go verbatim into the ASCII-encoded Content-Type header, so they must be ASCII
            // with no line breaks. Keys match only the exact text after the last dot of the
            // requested name.
            mimeTypes.Add("html", "text/html");
            mimeTypes.Add("htm", "text/html");
            mimeTypes.Add("doc", "application/msword");
            mimeTypes.Add("pdf", "application/pdf");
            mimeTypes.Add("gif", "image/gif");
            mimeTypes.Add("bmp", "image/bmp");
            mimeTypes.Add("jpeg", "image/jpeg");
            mimeTypes.Add("jpg", "image/jpeg");
            mimeTypes.Add("mp4", "audio/mp4");
            mimeTypes.Add("ac3", "audio/ac3");
            mimeTypes.Add("mpeg", "video/mpeg");
            mimeTypes.Add("mpg", "video/mpeg");
            mimeTypes.Add("rar", "application/x-rar-compressed");
            mimeTypes.Add("jar", "application/java-archive");
            mimeTypes.Add("dwg", "application/acad");	// AutoCAD drawing, drawing interchange, and drawing exchange files
            mimeTypes.Add("arj", "application/arj");		// compressed archive 
            mimeTypes.Add("asn", "application/astound");	// Streaming media presentation 
            mimeTypes.Add("cad", "application/clariscad");	// Development data; geometry data 
            mimeTypes.Add("drw", "application/drafting");	// AutoCAD drawing, drawing interchange, and drawing exchange files 
            mimeTypes.Add("dxf", "application/dxf");		// AutoCAD drawing, drawing interchange, and drawing exchange files 
            mimeTypes.Add("unv", "application/i-deas");		// Simulation Data 
            mimeTypes.Add("igs", "application/iges");		// Engineering drawing and model data 
            mimeTypes.Add("hqx", "application/mac-binhex40");// Macintosh-encoded ASCII data 
            mimeTypes.Add("mdb", "application/msaccess");	// Microsoft Access database 
            mimeTypes.Add("xlw", "application/msexcel");	    // Microsoft Works spreadsheet document 
            mimeTypes.Add("ppt", "application/mspowerpoint");// Microsoft PowerPoint presentation 
            mimeTypes.Add("mpp", "application/msproject");	// Microsoft Project document 
            mimeTypes.Add("w6w", "application/msword");		// Microsoft Word document 
            mimeTypes.Add("wri", "application/mswrite");	    // Microsoft Write document 	
            mimeTypes.Add("bin", "application/octet-stream");// Uninterpreted binary data 	
            mimeTypes.Add("oda", "application/oda");		// ODA document. 
            mimeTypes.Add("ps", "application/postscript");	// PostScript document 
            mimeTypes.Add("prt", "application/pro_eng");		// Pro/ENGINEER drawing 
            mimeTypes.Add("rtf", "application/rtf");		// Rich Text Format file 
            mimeTypes.Add("set", "application/set");		// SET (French EDI) translated files 
            mimeTypes.Add("stl", "application/sla");		// Rapid prototyping language 
            mimeTypes.Add("sol", "application/solids");		// Solid-modeling data 
            mimeTypes.Add("stp", "application/STEP");		// ISO 10303 CAD data 
            mimeTypes.Add("vda", "application/vda");		// Data exchange 
            mimeTypes.Add("pio", "application/x-cpio");		// CPIO archive 
            mimeTypes.Add("csh", "application/x-csh");		// UNIX C-Shell script 
            mimeTypes.Add("dxr", "application/x-director");	// Shockwave movie 
            mimeTypes.Add("dvi", "application/x-dvi");		// TeX device-independent file 
            mimeTypes.Add("dwf", "application/x-dwf");		// Floorplanning data 
            mimeTypes.Add("tar", "application/x-gtar");		// GNU tar archive 
            mimeTypes.Add("zip", "application/zip");// Zip archive 
            mimeTypes.Add("hdf", "application/x-hdf");		// Hierarchical Data Format 
            mimeTypes.Add("js", "application/x-javascript");	// JavaScript program 
            mimeTypes.Add("tex", "application/x-latex");		// LaTeX program 
            mimeTypes.Add("mid", "application/x-midi");		// MIDI data 
            mimeTypes.Add("mif", "application/x-mif");		// FrameMaker document 
            mimeTypes.Add("nc", "application/x-netcdf");		// Taxonomic data 
            mimeTypes.Add("sh", "application/x-sh");		// Bourne Shell script 
            mimeTypes.Add("har", "application/x-shar");		// SHAR archive 
            mimeTypes.Add("swf", "application/x-shockwave-flash");// Shockwave file 
            mimeTypes.Add("sit", "application/x-stuffit");	// Stuffit archive 
            mimeTypes.Add("crc", "application/x-sv4crc");	// System V Release 4 CPIO archive 
            mimeTypes.Add("tcl", "application/x-tcl");		// TCL script 
            mimeTypes.Add("nfo", "application/x-texinfo");	// Texinfo document 
            mimeTypes.Add("tr", "application/x-troff");		// Unix-style manuals 
            mimeTypes.Add("man", "application/x-troff-man");	// Unix macro-style manuals 
            mimeTypes.Add("me", "application/x-troff-me");	// Unix me macro-style manuals 
            mimeTypes.Add("ms", "application/x-troff-ms");	// Unix ms macro-style manuals 
            mimeTypes.Add("src", "application/x-wais-source");// WAIS source 
            mimeTypes.Add("hlp", "application/x-winhelp");	// Windows help file 
            mimeTypes.Add("snd", "audio/basic");		// audio data in AU format 
            mimeTypes.Add("idi", "audio/midi");
            mimeTypes.Add("iff", "audio/x-aiff");		// audio data in Interchange File format 
            mimeTypes.Add("mp3", "audio/x-mpeg");	// MPEG Audio Stream, Layer III 
            mimeTypes.Add("ram", "audio/x-pn-realaudio");	// Real Audio file 
            mimeTypes.Add("rpm", "audio/x-pn-realaudio-plugin");// Real Audio Plug-in 
            mimeTypes.Add("voc", "audio/x-voice");		// VOC file 
            mimeTypes.Add("wav", "audio/x-wav");		// WAVE file 
            mimeTypes.Add("ief", "image/ief");		// Image Exchange Format 
            mimeTypes.Add("ict", "image/pict");		// Macintosh PICT 
            mimeTypes.Add("png", "image/png");		// Portable Network Graphics 
            mimeTypes.Add("ras", "image/x-cmu-raster");		// Raster image 
            mimeTypes.Add("pnm", "image/x-portable-anymap");	// PBM Anymap format 
            mimeTypes.Add("pbm", "image/x-portable-bitmap");	// PBM Bitmap format 
            mimeTypes.Add("pgm", "image/x-portable-graymap");// PBM Graymap format 
            mimeTypes.Add("ppm", "image/x-portable-pixmap");	// PBM Pixmap format 
            mimeTypes.Add("rgb", "image/x-rgb");		// RGB image 
            mimeTypes.Add("xbm", "image/x-xbitmap");		// X Bitmap 
            mimeTypes.Add("xpm", "image/x-xpixmap");		// X Pixmap 
            mimeTypes.Add("xwd", "image/x-xwindowdump");		// X Windows dump (xwd) format 
            mimeTypes.Add("tml", "text/html");		// HTML file 
            mimeTypes.Add("rtx", "text/richtext");		// Rich Text Format (RTF)
            mimeTypes.Add("css", "text/css");		// Cascading Style Sheets
            mimeTypes.Add("txt", "text/plain");		// Plain text
            mimeTypes.Add("xml", "text/xml");		// XML document
            mimeTypes.Add("tsv", "text/tab-separated-values");// Tab-separate columns 
            mimeTypes.Add("etx", "text/x-setext");		// Structure Enhanced Text 
            mimeTypes.Add("gml", "text/x-sgml");		// SGML 
            mimeTypes.Add("avi", "video/msvideo");		// AVI file 
            mimeTypes.Add("qt", "video/quicktime");		// QuickTime Video 
            mimeTypes.Add("vdo", "video/vdo");		// VDOLive video 
            mimeTypes.Add("ivo", "video/vivo");		// Vivo video 
            mimeTypes.Add("vie", "video/x-sgi-movie");	// SGI Movieplayer format 
            mimeTypes.Add("ice", "x-conference/x-cooltalk");	// CoolTalk 
            mimeTypes.Add("svr", "x-world/x-svr");		// Superscape VRML script 
            mimeTypes.Add("wrl", "x-world/x-vrml");		// VRML file
            mimeTypes.Add("vrt", "x-world/x-vrt");		// Virtual Reality Toolkit (VRT) file
        }

        /// <summary>
        /// Later calls from the listener thread only read the table that MainForm's constructor
        /// already created.
        /// </summary>
        public static MimeTypes getInstance()
        {
            if (INSTANCE == null)
            {
                INSTANCE = new MimeTypes();
            }
            return INSTANCE;
        }

        /// <summary>
        /// Returns DEFAULT_MIME_TYPE for any unlisted extension, including an empty one; the empty
        /// initial value is never returned.
        /// </summary>
        public string getMimeType(string fileExtension)
        {
            string mimeType = "";
            try
            {
                // A missing key throws KeyNotFoundException, which the catch below turns into the
                // default.
                mimeType = mimeTypes[fileExtension];
            }
            catch (KeyNotFoundException)
            {
                // Every miss is logged, so each request for an unlisted type adds one log line.
                Logger.getInstance().write("Mime type for " + fileExtension +
                                           " was not found, returning text");
                // The default is text/html, so unlisted files are labelled text/html whatever
                // their content.
                mimeType = Constants.DEFAULT_MIME_TYPE;
            }
            return mimeType;
        }
    }
}
