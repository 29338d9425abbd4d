using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.SQLFS
{
    /// <summary>
    /// Levels of the files kept in the database: a file belongs to a level and to an id within
    /// it (a stylesheet at Level4 under the hash of its path, images at Level3 under 0).
    /// Database stands for every level.
    /// </summary>
    public enum SQLLevels
    {
        Database = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        slUser = 5,
        SchemaImage = Level3,
        Background = Level3
    }

    /// <summary>
    /// A file kept in the table DSG_SQLFiles: its data, a thumbnail for images, and where it
    /// came from.
    /// </summary>
    public class SQLFile
    {
        internal bool Changed;

        internal SQLFile(string id, SQLLevels level, int levelID)
        {
            ID = id;
            Level = level;
            LevelID = levelID;
        }

        public string ID { get; private set; }

        public SQLLevels Level { get; private set; }

        public int LevelID { get; private set; }

        string originalFileName, originalExtension, originalPath, fileDescription;
        int dataWidth, dataHeight, size, imageType;
        bool dataAssigned;

        public string OriginalFileName { get { return originalFileName; } set { originalFileName = value; Changed = true; } }

        public string OriginalExtension { get { return originalExtension; } set { originalExtension = value; Changed = true; } }

        public string OriginalPath { get { return originalPath; } set { originalPath = value; Changed = true; } }

        public string FileDescription { get { return fileDescription; } set { fileDescription = value; Changed = true; } }

        public int DataWidth { get { return dataWidth; } set { dataWidth = value; Changed = true; } }

        public int DataHeight { get { return dataHeight; } set { dataHeight = value; Changed = true; } }

        /// <summary>
        /// The size of the data in bytes; for an address (ImageType 1), that of the image behind it.
        /// </summary>
        public int Size { get { return size; } set { size = value; Changed = true; } }

        /// <summary>
        /// 0 for an image file, 1 for an image address.
        /// </summary>
        public int ImageType { get { return imageType; } set { imageType = value; Changed = true; } }

        /// <summary>
        /// Whether the file stands for an image that can be shown: data of its own, or an address.
        /// </summary>
        public bool DataAssigned { get { return dataAssigned; } set { dataAssigned = value; Changed = true; } }

        public byte[] Data { get; private set; }

        public byte[] Thumbnail { get; private set; }

        public bool IsDataAssigned()
        {
            return Data != null && Data.Length > 0;
        }

        public bool IsThumbnailAssigned()
        {
            return Thumbnail != null && Thumbnail.Length > 0;
        }

        public void AssignDataFromArray(byte[] data)
        {
            Data = data;
            size = data.Length;
            dataAssigned = true;
            Changed = true;
        }

        public void AssignDataFromFile(string fileName)
        {
            AssignDataFromArray(File.ReadAllBytes(fileName));
        }

        /// <summary>
        /// Takes the whole stream, from its start.
        /// </summary>
        public void AssignThumbnailFromStream(Stream stream)
        {
            stream.Position = 0;
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                Thumbnail = copy.ToArray();
            }
            Changed = true;
        }

        /// <summary>
        /// Null when the file has no thumbnail.
        /// </summary>
        public Image GetThumbnailAsImage()
        {
            return IsThumbnailAssigned() ? Image.FromStream(new MemoryStream(Thumbnail)) : null;
        }

        /// <summary>
        /// Null when the file has no data.
        /// </summary>
        public Image GetImageAsImage()
        {
            return IsDataAssigned() ? Image.FromStream(new MemoryStream(Data)) : null;
        }

        /// <summary>
        /// The size for a reader: bytes, kB or MB.
        /// </summary>
        public string GetFileSizeString()
        {
            if (Size < 1024) return Size + " B";
            if (Size < 1024 * 1024) return (Size / 1024.0).ToString("0.0") + " kB";
            return (Size / (1024.0 * 1024.0)).ToString("0.0") + " MB";
        }

        internal void Load(IDataRecord record)
        {
            originalFileName = record["OriginalFileName"] as string;
            originalExtension = record["OriginalExtension"] as string;
            originalPath = record["OriginalPath"] as string;
            fileDescription = record["FileDescription"] as string;
            Data = record["Data"] as byte[];
            Thumbnail = record["Thumbnail"] as byte[];
            dataWidth = Convert.ToInt32(record["DataWidth"]);
            dataHeight = Convert.ToInt32(record["DataHeight"]);
            size = Convert.ToInt32(record["Size"]);
            imageType = Convert.ToInt32(record["ImageType"]);
            dataAssigned = IsDataAssigned() || imageType == 1;
            Changed = false;
        }
    }

    /// <summary>
    /// The files of the database that one agenda works with: loaded by level, created, changed and
    /// deleted in memory, and written by ApplyChanges.
    /// </summary>
    public class SQLFileSystem
    {
        private readonly DesignerInfrastructure infrastructure;
        private readonly List<SQLFile> files = new List<SQLFile>();
        private readonly List<string> deleted = new List<string>();

        public SQLFileSystem(DesignerInfrastructure infrastructure)
        {
            this.infrastructure = infrastructure;
        }

        public List<SQLFile> Files
        {
            get { return files; }
        }

        /// <summary>
        /// Adds the files of a level and id that are not loaded yet; Database loads those of every
        /// level.
        /// </summary>
        public void LoadFilesFromLevel(SQLLevels level, int levelID)
        {
            string sql = "SELECT * FROM DSG_SQLFiles WHERE LevelID = @p0" + (level == SQLLevels.Database ? "" : " AND Level = @p1") + " ORDER BY OriginalFileName, ID";
            using (DbDataReader reader = infrastructure.DbEngine.ExecuteReader(CommandType.Text, sql, levelID, (int)level))
            {
                while (reader.Read())
                {
                    string id = (string)reader["ID"];
                    if (files.Exists(f => f.ID == id) || deleted.Contains(id)) continue;
                    SQLFile file = new SQLFile(id, (SQLLevels)Convert.ToInt32(reader["Level"]), Convert.ToInt32(reader["LevelID"]));
                    file.Load(reader);
                    files.Add(file);
                }
            }
        }

        /// <summary>
        /// Null when no loaded file has that id.
        /// </summary>
        public SQLFile GetFileByID(string id)
        {
            return files.Find(f => f.ID == id);
        }

        /// <summary>
        /// A new empty file, added to Files; stored by ApplyChanges.
        /// </summary>
        public SQLFile CreateFile(SQLLevels level, int levelID)
        {
            SQLFile file = new SQLFile(Guid.NewGuid().ToString(), level, levelID);
            file.Changed = true;
            files.Add(file);
            return file;
        }

        /// <summary>
        /// Describes the file by the type its extension gives.
        /// </summary>
        public void SetFileDescription(SQLFile file, string extension)
        {
            file.FileDescription = string.Format(infrastructure.LanguageManager.GetString("SQLFileSystem.FileDescription"), (extension ?? string.Empty).TrimStart('.').ToUpperInvariant());
        }

        /// <summary>
        /// Takes the file out of Files; the database row goes with the next ApplyChanges.
        /// </summary>
        public void DeleteFile(string id)
        {
            files.RemoveAll(f => f.ID == id);
            if (!deleted.Contains(id)) deleted.Add(id);
        }

        /// <summary>
        /// Deletes the rows of the files deleted so far.
        /// </summary>
        public void InternalDeleteFiles()
        {
            foreach (string id in deleted)
                infrastructure.DbEngine.ExecuteNonQuery(CommandType.Text, "DELETE FROM DSG_SQLFiles WHERE ID = @p0", id);
            deleted.Clear();
        }

        /// <summary>
        /// Deletes the deleted files' rows and writes the new and changed files.
        /// </summary>
        public void ApplyChanges()
        {
            InternalDeleteFiles();
            foreach (SQLFile file in files)
            {
                if (!file.Changed) continue;
                infrastructure.DbEngine.ExecuteNonQuery(CommandType.Text,
                    "REPLACE INTO DSG_SQLFiles (ID, Level, LevelID, OriginalFileName, OriginalExtension, OriginalPath, FileDescription, Data, Thumbnail, DataWidth, DataHeight, Size, ImageType) " +
                    "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)",
                    file.ID, (int)file.Level, file.LevelID, file.OriginalFileName, file.OriginalExtension, file.OriginalPath, file.FileDescription,
                    file.Data, file.Thumbnail, file.DataWidth, file.DataHeight, file.Size, file.ImageType);
                file.Changed = false;
            }
        }

        /// <summary>
        /// Forgets the loaded files and the deletions not yet applied.
        /// </summary>
        public void Clear()
        {
            files.Clear();
            deleted.Clear();
        }
    }
}
