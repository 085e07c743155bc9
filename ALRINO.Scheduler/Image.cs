/*
 * Holds one row of the Image_ table in memory, loaded from a data reader whose columns arrive in
 * the fixed order _load reads. Callers change fields through the properties, then write them all
 * back with Update or write just the run results with UpdateStatus. Refresh reloads the row,
 * Duplicate inserts a numbered copy, and ExportXml and ImportXml move the fields through an
 * ImageSet XML element. Every database call goes through the one command taken from the Database,
 * so each method sets its own text and clears the parameters when done. Writes raise a change
 * event on the Database after they succeed.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using System.Text.RegularExpressions;

namespace ALRINO.Scheduler
{
    public class Image
    {
        #region Private data

        Database m_DB;
        /// <summary>
        /// Shared command from the Database; its Parameters must be empty when a method starts, so
        /// each method clears them after use.
        /// </summary>
        OleDbCommand m_CMD;
        int m_ID;
        int m_ObservationID;
        string m_Name;
        string m_Description;
        short m_Sequence;
        string m_Filter;
        float m_ExposureInterval;
        float m_LimitingMagnitude;
        short m_Binning;
        short m_RepeatCount;
        bool m_AutoStack;
        float m_Dither;
        bool m_DarkFrame;
        StatusValue m_Status;
        DateTime m_StartTime;
        /// <summary>
        /// Whether m_StartTime holds a real value; it comes from ReadDateTime and is passed with
        /// the time to GetSqlDateTime.
        /// </summary>
        bool m_StartTimeValid;
        DateTime m_CompletionTime;
        bool m_CompletionTimeValid;
        string m_FailureReason;
        string m_Directory;
        string m_ImageFileList;
        bool m_Bias;
        bool m_Dark;
        bool m_Flat;
        bool m_HotPix;
        /// <summary>
        /// Set false by _load and by Update; apart from the Editing property, nothing in this class
        /// sets it true.
        /// </summary>
        bool m_Editing;

        #endregion

        #region Construction

        public Image(System.Data.OleDb.OleDbDataReader D, Database DB)
		{
            m_DB = DB;
            m_CMD = m_DB.Command;

            _load(D);
		}

		~Image()
		{
            m_CMD = null;
            m_DB = null;
		}

        /// <summary>
        /// Fills every field from the reader's current row by column position, 0 to 22, so the
        /// query behind the reader must return the Image_ columns in exactly this order. Start and
        /// completion times go through ReadDateTime, whose result records whether each time was
        /// present. Editing is reset, so a reload clears the edit flag.
        /// </summary>
        private void _load(OleDbDataReader D)
        {
            m_ID = D.GetInt32(0);
            m_ObservationID = D.GetInt32(1);
            m_Name = D.GetString(2);
            m_Description = D.GetString(3);
            m_Sequence = D.GetInt16(4);
            m_Filter = D.GetString(5);
            m_ExposureInterval = D.GetFloat(6);
            m_LimitingMagnitude = D.GetFloat(7);
            m_Binning = D.GetInt16(8);
            m_RepeatCount = D.GetInt16(9);
            m_AutoStack = D.GetBoolean(10);
            m_Dither = D.GetFloat(11);
            m_DarkFrame = D.GetBoolean(12);
            // Status is stored as a short and cast to the enum; Update and UpdateStatus cast it
            // back the same way.
            m_Status = (StatusValue) D.GetInt16(13);
            m_StartTimeValid = m_DB.ReadDateTime(D, 14, out m_StartTime);
            m_CompletionTimeValid = m_DB.ReadDateTime(D, 15, out m_CompletionTime);
            m_FailureReason = D.GetString(16);
            m_Directory = D.GetString(17);
            m_Bias = D.GetBoolean(18);
            m_Dark = D.GetBoolean(19);
            m_Flat = D.GetBoolean(20);
            m_HotPix = D.GetBoolean(21);
            m_ImageFileList = D.GetString(22);
            m_Editing = false;
        }

        #endregion

        #region Public enums

        /// <summary>
        /// The numeric value of each member is what the Status column stores, so reordering the
        /// members would change what existing rows mean.
        /// </summary>
        public enum StatusValue : int
        {
            Pending,
            Running,
            Completed,
            Failed,
            Disabled		// = Pending, but never run
        }

        #endregion

        #region Public accessors

        /// <summary>
        /// The ID that Access uses to identify this image.
        /// </summary>
        public int ID
        {
            get { return m_ID; }
        }

        /// <summary>
        /// The ID of the observation to which this image belongs. Every image belongs to
        /// exactly one observation, but one observation contains one or more images.
        /// </summary>
        public int ObservationID
        {
            get { return m_ObservationID; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public short Sequence
        {
            get { return m_Sequence; }
            set { m_Sequence = value; }
        }

        public string Filter
        {
            get { return m_Filter; }
            set { m_Filter = value; }
        }

        public float ExposureInterval
        {
            get { return m_ExposureInterval; }
            set { m_ExposureInterval = value; }
        }

        public float LimitingMagnitude
        {
            get { return m_LimitingMagnitude; }
            set { m_LimitingMagnitude = value; }
        }

        public short Binning
        {
            get { return m_Binning; }
            set { m_Binning = value; }
        }

        public short RepeatCount
        {
            get { return m_RepeatCount; }
            set { m_RepeatCount = value; }
        }

        public bool AutoStack
        {
            get { return m_AutoStack; }
            set { m_AutoStack = value; }
        }

        public float Dither
        {
            get { return m_Dither; }
            set { m_Dither = value; }
        }

        public bool DarkFrame
        {
            get { return m_DarkFrame; }
            set { m_DarkFrame = value; }
        }

        public StatusValue Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        public DateTime StartTime
        {
            get { return m_StartTime; }
            // Setting a time also marks it valid; set StartTimeValid to false afterwards to clear
            // it again.
            set { m_StartTime = value; m_StartTimeValid = true; }
        }

        /// <summary>
        /// Does the memory variable have a valid value, or is it empty?
        /// </summary>
        public bool StartTimeValid
        {
            get { return m_StartTimeValid; }
            set { m_StartTimeValid = value; }
        }

        public DateTime CompletionTime
        {
            get { return m_CompletionTime; }
            set { m_CompletionTime = value; m_CompletionTimeValid = true; }
        }

        /// <summary>
        /// Does the memory variable have a valid value, or is it empty?
        /// </summary>
        public bool CompletionTimeValid
        {
            get { return m_CompletionTimeValid; }
            set { m_CompletionTimeValid = value; }
        }

        public string FailureReason
        {
            get { return m_FailureReason; }
            set { m_FailureReason = value; }
        }

        public string Directory
        {
            get { return m_Directory; }
            set { m_Directory = value; }
        }

        /// <summary>
        /// The name(s) of the image files.
        /// </summary>
        public string ImageFileList
        {
            get { return m_ImageFileList; }
            set { m_ImageFileList = value; }
        }

        public bool Bias
        {
            get { return m_Bias; }
            set { m_Bias = value; }
        }

        public bool Dark
        {
            get { return m_Dark; }
            set { m_Dark = value; }
        }

        public bool Flat
        {
            get { return m_Flat; }
            set { m_Flat = value; }
        }

        public bool HotPix
        {
            get { return m_HotPix;  }
            set { m_HotPix = value; }
        }

        /// <summary>
        /// Is this record being edited?
        /// </summary>
        public bool Editing
        {
            get { return m_Editing; }
            set { m_Editing = value; }
        }

        /// <summary>
        /// The observation object that owns this image.
        /// </summary>
        public Observation Observation
        {
            // Each read runs SelectObservationByID and builds a new Observation, so repeated reads
            // query the database again and return different objects.
            get 
            {
                m_CMD.CommandType = CommandType.StoredProcedure;
                m_CMD.CommandText = "SelectObservationByID";
                m_CMD.Parameters.Add("ObservationID", OleDbType.Integer).Value = m_ObservationID;
                OleDbDataReader D = m_DB.SafeReadOneRow(m_CMD);
                Observation Out = new Observation(D, m_DB);
                D.Close();

                // Returns the shared command to an empty text command for the next method.
                m_CMD.Parameters.Clear();
                m_CMD.CommandType = CommandType.Text;

                return Out;
            }
        }
        #endregion

        #region Modifier functions

		public override string ToString()
		{
			return m_Name;
		}

        /// <summary>
        /// Save any changes to the current image.
        /// </summary>
        /// <param name="SetDirty">
        /// If true then the image will be marked dirty, so scheduler will regenerate it.
        /// If false then the image will not be marked dirty.
        /// </param>
        public void Update(bool SetDirty)
        {
            // Numbers and dates must be formatted using the invariant culture.

            System.Globalization.CultureInfo tmpCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

                m_CMD.CommandType = CommandType.Text;
                // Numeric and boolean fields are concatenated straight into the text, while the
                // six string fields are bound to the "?" marks by position: Name, Description,
                // Filter, FailureReason, Directory and ImageFileList, the order of the
                // AddWithValue calls below. Booleans render as True or False. ExposureInterval and
                // LimitingMagnitude are rounded to two decimals, so 2.5 becomes 2.50, while Dither
                // uses its plain text. Dirty takes the SetDirty argument.
                m_CMD.CommandText = "UPDATE Image_ SET" +
                    " Name = ?" +
                    ", Description = ?" +
                    ", Sequence = " + m_Sequence +
                    ", Filter = ?" +
                    ", ExposureInterval = " + m_ExposureInterval.ToString("0.00") +
                    ", LimitingMagnitude = " + m_LimitingMagnitude.ToString("0.00") +
                    ", Binning=" + m_Binning +
                    ", RepeatCount = " + m_RepeatCount +
                    ", AutoStack = " + m_AutoStack +
                    ", Dither = " + m_Dither +
                    ", DarkFrame = " + m_DarkFrame +
                    ", Status = " + (short) m_Status +
                    ", StartTime = " + m_DB.GetSqlDateTime(m_StartTime, m_StartTimeValid) +
                    ", CompletionTime = " + m_DB.GetSqlDateTime(m_CompletionTime, m_CompletionTimeValid) +
                    ", FailureReason = ?" +
                    ", Directory = ?" +
                    ", ImageFileList = ?" +
                    ", Dirty = " + SetDirty +
                    ", Bias = " + m_Bias +
                    ", Dark = " + m_Dark +
                    ", Flat = " + m_Flat +
                    ", HotPix = " + m_HotPix + 
                    " WHERE ID=" + m_ID + ";";
                // Null strings are bound as empty text, so these columns receive "" rather than
                // NULL.
                m_CMD.Parameters.AddWithValue("Name", m_Name ?? "");
                m_CMD.Parameters.AddWithValue("Description", m_Description ?? "");
                m_CMD.Parameters.AddWithValue("Filter", m_Filter ?? "");
                m_CMD.Parameters.AddWithValue("FailureReason", m_FailureReason ?? "");
                m_CMD.Parameters.AddWithValue("Directory", m_Directory ?? "");
                m_CMD.Parameters.AddWithValue("ImageFileList", m_ImageFileList ?? "");

            // The culture can be restored before executing because every number is already in the
            // text.
            System.Threading.Thread.CurrentThread.CurrentCulture = tmpCulture;

            try
            {
                m_DB.SafeExecuteNonQuery(m_CMD);
            }
            finally
            {
                // Clears the bound values even if the write throws, so the shared command starts
                // clean next time.
                m_CMD.Parameters.Clear();
            }

            m_Editing = false;
            
            // Reached only after a successful write, so listeners hear of the change only once it
            // is stored.
            m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Image, Database.ChangeTypeValue.Modification, ID));
        }

        /// <summary>
        /// Update just the status info for the current image.
        /// </summary>
        public void UpdateStatus()
        {
            // Numbers and dates must be formatted using the invariant culture.

            System.Globalization.CultureInfo tmpCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            m_CMD.CommandType = CommandType.Text;
            // Writes just the status, both times and the failure reason, and always sets Dirty to
            // True; other edited fields stay unsaved and Editing is left as it is. FailureReason
            // is the single bound "?" parameter.
            m_CMD.CommandText = "UPDATE Image_ SET" +
                " Status = " + (short) m_Status +
                ", StartTime = " + m_DB.GetSqlDateTime(m_StartTime, m_StartTimeValid) +
                ", CompletionTime = " + m_DB.GetSqlDateTime(m_CompletionTime, m_CompletionTimeValid) +
                ", FailureReason = ?" +
                ", Dirty = True WHERE ID=" + m_ID + ";";
            m_CMD.Parameters.AddWithValue("FailureReason", m_FailureReason ?? "");
            
            System.Threading.Thread.CurrentThread.CurrentCulture = tmpCulture;

            try
            {
                m_DB.SafeExecuteNonQuery(m_CMD);
            }
            finally
            {
                m_CMD.Parameters.Clear();
            }

            m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Image, Database.ChangeTypeValue.Modification, ID));
        }

        /// <summary>
        /// Reload this image from the database.
        /// </summary>
        public void Refresh()
        {
            // Reads the row by m_ID through SelectImageByID and reloads every field, discarding
            // unsaved changes.
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectImageByID";
            m_CMD.Parameters.Add("ImageID", OleDbType.Integer).Value = m_ID;
            OleDbDataReader D = m_DB.SafeReadOneRow(m_CMD);
            try
            {
                _load(D);
            }
            finally
            {
                // Runs even if _load throws, closing the reader and resetting the shared command.
                D.Close();

                m_CMD.Parameters.Clear();
                m_CMD.CommandType = CommandType.Text;
            }
        }

        /// <summary>
        /// Make a duplicate image, within the same observation.
        /// </summary>
        /// <returns>A new Image instance.</returns>
        public Image Duplicate()
        {
            // Copies into the owning observation, which the Observation property fetches fresh
            // from the database.
            return Duplicate(Observation);
        }

        /// <summary>
        /// Make a duplicate image, within a given observation.
        /// </summary>
        /// <returns>A new Image instance.</returns>
        [System.Runtime.InteropServices.ComVisible(false)]
        public Image Duplicate(Observation O)
        {
            Image Out;

            // Matches a name ending in spaces and a number in brackets; group 1 is the base name
            // and group 2 the number.
            Regex Re = new Regex(@"(.+)\s+\((\d+)\)$");
            Match M = Re.Match(Name);
            string SearchName;
            if (M.Success)
            {
                SearchName = M.Groups[1].Value.Trim();
            }
            else
            {
                SearchName = Name;
            }

            // Highest suffix among images in O whose names start with the base name; a name
            // without a suffix counts as 0, and -1 means no such image.
            int NameMax = -1;
            foreach (Image I in O.Images)
            {
                if (I.Name.StartsWith(SearchName))
                {
                    M = Re.Match(I.Name);
                    if (M.Success)
                    {
                        NameMax = Math.Max(NameMax, int.Parse(M.Groups[2].Value));
                    }
                    else
                    {
                        NameMax = Math.Max(NameMax, 0);
                    }
                }
            }

            string NewName = SearchName;
            // Example: duplicating "Red (2)" when O holds "Red" and "Red (2)" gives base "Red",
            // NameMax 2 and the new name "Red (3)". If no name in O starts with the base, the copy
            // keeps the plain base name.
            if (NameMax >= 0)
            {
                NewName += " (" + (NameMax + 1) + ")";
            }


            // Numbers must be formatted using the invariant culture.

            System.Globalization.CultureInfo tmpCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            m_CMD.CommandType = CommandType.Text;
            // The copy gets a Sequence from GetNextSequence for O and the status Disabled.
            // StartTime, CompletionTime, FailureReason and ImageFileList are not in the column
            // list, so none of them is copied. The four "?" marks bind Name, Description, Filter
            // and Directory in that order, and numbers are concatenated under the invariant
            // culture set above.
            m_CMD.CommandText =
                "INSERT INTO Image_ " +
                "(ObservationID, Sequence, Name, Description, Filter, ExposureInterval, LimitingMagnitude," +
                "Binning, RepeatCount, AutoStack, Dither, DarkFrame, Directory, Bias, Dark, Flat, HotPix, Status) VALUES (" +
                O.ID + "," +
                m_DB.GetNextSequence("Image_", "Observation", O.ID) + "," +
                "?," +
                "?," +
                "?," +
                m_ExposureInterval + "," +
                m_LimitingMagnitude + "," +
                m_Binning + "," +
                m_RepeatCount + "," + 
                m_AutoStack + "," +
                m_Dither + "," +
                m_DarkFrame + "," +
                "?," +
                m_Bias + "," +
                m_Dark + "," +
                m_Flat + "," +
                m_HotPix + "," +
                (short) StatusValue.Disabled + ");";
            m_CMD.Parameters.AddWithValue("Name", NewName ?? "");
            m_CMD.Parameters.AddWithValue("Description", m_Description ?? "");
            m_CMD.Parameters.AddWithValue("Filter", m_Filter ?? "");
            m_CMD.Parameters.AddWithValue("Directory", m_Directory ?? "");

            System.Threading.Thread.CurrentThread.CurrentCulture = tmpCulture;

            try
            {
                m_DB.SafeExecuteNonQuery(m_CMD);
            }
            finally
            {
                m_CMD.Parameters.Clear();
            }

            // The constructor loads the reader from GetNewRow, so that reader must yield Image_
            // columns in _load's order.
            OleDbDataReader D = m_DB.GetNewRow("Image_");
            Out = new Image(D, m_DB);
            D.Close();

            // The Addition event carries the new row's ID, not this image's.
            m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Image, Database.ChangeTypeValue.Addition,  Out.ID ));

            return Out;
        }
        #endregion

        #region Import/export

        /// <summary>
        /// Writes this image as an ImageSet element with one child per field. Description, Filter,
        /// FailureReason, Directory and ImageFileList are left out when blank after trimming, and
        /// the times are left out when not valid. ImportXml then leaves those fields as they were
        /// when reading the result.
        /// </summary>
        public void ExportXml(XmlTextWriter X)
        {
            // Numbers must be formatted using the invariant culture.

            System.Globalization.CultureInfo tmpCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;


            X.WriteStartElement("ImageSet");
                X.WriteElementString("Name", m_Name);
                if (m_Description.Trim() != "")
                {
                    X.WriteElementString("Description", m_Description.Trim());
                }
                X.WriteElementString("Sequence", m_Sequence.ToString());
                if (m_Filter.Trim() != "")
                {
                    X.WriteElementString("Filter", m_Filter.Trim());
                }
                // Two-decimal text under the invariant culture, such as 2.50, which Single.Parse
                // in ImportXml reads back.
                X.WriteElementString("ExposureInterval", m_ExposureInterval.ToString("0.00"));
                X.WriteElementString("LimitingMagnitude", m_LimitingMagnitude.ToString("0.00"));
                X.WriteElementString("Binning", m_Binning.ToString());
                X.WriteElementString("RepeatCount", m_RepeatCount.ToString());
                X.WriteElementString("AutoStack", m_AutoStack.ToString());
                X.WriteElementString("Dither", m_Dither.ToString("0.00"));
                X.WriteElementString("DarkFrame", m_DarkFrame.ToString());
                // Status is always written as the number for Disabled, whatever the current
                // status.
                X.WriteElementString("Status", ((int)StatusValue.Disabled).ToString());
                if (m_StartTimeValid)
                {
                    // Format "s" writes the sortable date and time with no time zone, which
                    // DateTime.Parse in ImportXml reads back.
                    X.WriteElementString("StartTime", m_StartTime.ToString("s"));
                }
                if (m_CompletionTimeValid)
                {
                    X.WriteElementString("CompletionTime", m_CompletionTime.ToString("s"));
                }
                if (m_FailureReason.Trim() != "")
                {
                    X.WriteElementString("FailureReason", m_FailureReason);
                }
                if (m_Directory.Trim() != "")
                {
                    X.WriteElementString("Directory", m_Directory.Trim());
                }
                if (m_ImageFileList.Trim() != "")
                {
                    X.WriteElementString("ImageFileList", m_ImageFileList.Trim());
                }
                X.WriteElementString("Bias", m_Bias.ToString());
                X.WriteElementString("Dark", m_Dark.ToString());
                X.WriteElementString("Flat", m_Flat.ToString());
                X.WriteElementString("HotPix", m_HotPix.ToString());

           X.WriteEndElement();

            System.Threading.Thread.CurrentThread.CurrentCulture = tmpCulture;
        }

        /// <summary>
        /// Expects the reader positioned on an ImageSet start element and reads its children until
        /// the matching end element. Each recognised child replaces one field; unknown names are
        /// ignored and missing ones leave the field as it was. The result is then saved over this
        /// image's own row by ID.
        /// </summary>
        public void ImportXml(XmlTextReader X)
        {
            if (X.NodeType != XmlNodeType.Element || X.Name != "ImageSet")
            {
                throw new Exception("Import sync error - Node not <ImageSet>");
            }

            // Numbers and dates must be parsed using the invariant culture.

            System.Globalization.CultureInfo tmpCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;


            try
            {
                // Each field is expected as start element, then text, then end element, or as one
                // empty element such as <Name />, which reads as "".
                while (X.Read())
                {
                    if (X.NodeType == XmlNodeType.EndElement && X.Name == "ImageSet")
                    {
                        break;
                    }

                    string N = X.Name;
                    bool Empty = X.IsEmptyElement;
                    // For a non-empty element the first Read moves to its text and the second to
                    // its end element; running out of input stops the loop with the fields read so
                    // far.
                    if (!Empty && !X.Read())
                    {
                        break;
                    }
                    string V = Empty ? "" : X.Value;
                    if (!Empty && !X.Read())
                    {
                        break;
                    }

                    switch (N)
                    {
                        case "Name":
                            m_Name = V;
                            break;
                        case "Description":
                            m_Description = V;
                            break;
                        case "Sequence":
                            m_Sequence = Int16.Parse(V);
                            break;
                        case "Filter":
                            m_Filter = V;
                            break;
                        case "ExposureInterval":
                            m_ExposureInterval = Single.Parse(V);
                            break;
                        case "LimitingMagnitude":
                            m_LimitingMagnitude = Single.Parse(V);
                            break;
                        case "Binning":
                            m_Binning = Int16.Parse(V);
                            break;
                        case "RepeatCount":
                            m_RepeatCount = Int16.Parse(V);
                            break;
                        case "AutoStack":
                            // Boolean.Parse reads the True and False text that ExportXml writes
                            // with ToString.
                            m_AutoStack = Boolean.Parse(V);
                            break;
                        case "Dither":
                            m_Dither = Single.Parse(V);
                            break;
                        case "DarkFrame":
                            m_DarkFrame = Boolean.Parse(V);
                            break;
                        case "StartTime":
                            // Parsed under the invariant culture, matching the "s" text ExportXml
                            // writes.
                            m_StartTime = DateTime.Parse(V);
                            m_StartTimeValid = true;
                            break;
                        case "CompletionTime":
                            m_CompletionTime = DateTime.Parse(V);
                            m_CompletionTimeValid = true;
                            break;
                        case "FailureReason":
                            m_FailureReason = V;
                            break;
                        case "Directory":
                            m_Directory = V;
                            break;
                        case "ImageFileList":
                            m_ImageFileList = V;
                            break;
                        case "Bias":
                            m_Bias = Boolean.Parse(V);
                            break;
                        case "Dark":
                            m_Dark = Boolean.Parse(V);
                            break;
                        case "Flat":
                            m_Flat = Boolean.Parse(V);
                            break;
                        case "HotPix":
                            m_HotPix = Boolean.Parse(V);
                            break;
                    }
                }
            }
            finally
            {
                // Restored in finally, so a parse failure also puts the culture back; fields
                // assigned before the failure stay changed in memory but are not saved.
                System.Threading.Thread.CurrentThread.CurrentCulture = tmpCulture;
            }

            // An imported image is always Disabled, and then the whole record is written with
            // Dirty set.
            m_Status = Image.StatusValue.Disabled;

            Update(true);
        }

        #endregion
    }
}
