/*
 * Maps each slider slide to a numbered slot from 0 to 4. In the layout module, a slot is three
 * objects found by external IDs built from the slot number: an Image and two UserTexts for title
 * and URL. The slide's picture lives in a static SQLFileSystem loaded once from user level 100,
 * and the file is found lazily through the image's Guid. SliderItemList loads the existing slots,
 * fills the first free slot from a file, and keeps removed slides pending. Its Save then writes
 * every item and the removed ones before committing the file store.
 */
using System;
using System.Collections.Generic;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.ImageSelector;
using Quaretix.InShop.Designer.SQLFS;
using Quaretix.InShop.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.LayoutModule.WebComponents
{
    using LayoutModule = Quaretix.InShop.LayoutModule.LayoutModule;
    using Image = Quaretix.InShop.LayoutModule.Image;

    public class SliderItem
    {
        /// <summary>
        /// {0} is the slot number. For slot 2 the IDs are "Slider_Title_2", "Slider_Url_2" and
        /// "SLIDER_SRC_2".
        /// </summary>
        public const string TITLE_TEXT_MASC = "Slider_Title_{0}";
        public const string URL_TEXT_MASC = "Slider_Url_{0}";
        public const string IMAGE_SRC_MASC = "SLIDER_SRC_{0}";

        /// <summary>
        /// Slot number from 0 to 4, fixed when the item is made. It builds the external IDs and is
        /// what GetFreeIndex and the comparer's fallback use. It is not the list position.
        /// </summary>
        public int Index;

        static SQLFileSystem sqlFileSystem;
        /// <summary>
        /// Backing field for SqlFile; filled by the lazy lookup or by AssignImageFromFile.
        /// </summary>
        SQLFile sqlFile = null;

        /// <summary>
        /// Finds or creates all three objects of a slot, so a fresh slot still yields a complete
        /// item. Each created object is stamped with the slot's IDs so later lookups of the same
        /// slot can match it. Nothing is saved here; SaveData does that.
        /// </summary>
        public static SliderItem Create(int index, LayoutModule layModule)
        {
            SliderItem item = new SliderItem();
            item.Index = index;
            item.ImageSrc = layModule.GetImage(string.Format(IMAGE_SRC_MASC, index));

            if (item.ImageSrc == null)
            {
                item.ImageSrc = layModule.CreateImage();
                item.ImageSrc.ISObject.ExternalID = string.Format(IMAGE_SRC_MASC, index);
            }

            item.Title = layModule.GetUserText(string.Format(TITLE_TEXT_MASC, index));
            if (item.Title == null)
            {
                item.Title = layModule.CreateUserText();
                item.Title.ISObject.ExternalID = string.Format(TITLE_TEXT_MASC, index);
                item.Title.UserTextIdentifier = string.Format(TITLE_TEXT_MASC, index);
            }

            item.Url = layModule.GetUserText(string.Format(URL_TEXT_MASC, index));
            if (item.Url == null)
            {
                item.Url = layModule.CreateUserText();
                item.Url.ISObject.ExternalID = string.Format(URL_TEXT_MASC, index);
                item.Url.UserTextIdentifier = string.Format(URL_TEXT_MASC, index);
            }

            return item;
        }

        /// <summary>
        /// Unlike Create, returns null when the slot has no image, because the image alone marks a
        /// slot as used. A missing title or URL is still created.
        /// </summary>
        public static SliderItem Get(int index, LayoutModule layModule)
        {
            SliderItem item = new SliderItem();
            item.Index = index;
            item.ImageSrc = layModule.GetImage(string.Format(IMAGE_SRC_MASC, index));

            if (item.ImageSrc == null)
            {
                return null;
            }

            item.Title = layModule.GetUserText(string.Format(TITLE_TEXT_MASC, index));
            if (item.Title == null)
            {
                item.Title = layModule.CreateUserText();
                item.Title.ISObject.ExternalID = string.Format(TITLE_TEXT_MASC, index);
                item.Title.UserTextIdentifier = string.Format(TITLE_TEXT_MASC, index);
            }

            item.Url = layModule.GetUserText(string.Format(URL_TEXT_MASC, index));
            if (item.Url == null)
            {
                item.Url = layModule.CreateUserText();
                item.Url.ISObject.ExternalID = string.Format(URL_TEXT_MASC, index);
                item.Url.UserTextIdentifier = string.Format(URL_TEXT_MASC, index);
            }

            
            return item;
        }

        /// <summary>
        /// Only the image decides whether a slot exists; a stray title or URL text does not.
        /// </summary>
        public static bool ItemExists(int index, LayoutModule layModule)
        {
            return layModule.GetImage(string.Format(IMAGE_SRC_MASC, index)) != null;
        }

        /// <summary>
        /// Stores the picture file as a new SQLFile and points ImageSrc at it. For D:\img\sea.jpg
        /// the name is "sea", the extension ".jpg", the path "D:\img", and ImageSrc.Path becomes
        /// "sea.jpg". Pixel sizes come from loading the full image. The previous file of this item
        /// is deleted from the store.
        /// </summary>
        public void AssignImageFromFile(string FileName)
        {
            SQLFile fl = SqlFileSystem.CreateFile(SQLLevels.slUser, 100);

            int newWidth;
            int newHeight;
            int originalImageDataSize;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // Data must be assigned before GetImageAsImage below reads it back.
                fl.AssignDataFromFile(FileName);
                if (ImageProcessor.CreateThumbnailFromFile(FileName, ms, InstanceInfo.Infrastructure, out newWidth,
                                                           out newHeight, out originalImageDataSize))
                {
                    // A thumbnail is stored only when ImageProcessor succeeds. Without one, the
                    // list shows this slide as text only.
                    fl.AssignThumbnailFromStream(ms);
                }

                System.Drawing.Image image = fl.GetImageAsImage();

                fl.OriginalFileName = System.IO.Path.GetFileNameWithoutExtension(FileName);
                fl.OriginalExtension = System.IO.Path.GetExtension(FileName);
                fl.OriginalPath = System.IO.Path.GetDirectoryName(FileName);
                SqlFileSystem.SetFileDescription(fl, fl.OriginalExtension);
                fl.DataAssigned = true;
                fl.DataWidth = image.Width;
                fl.DataHeight = image.Height;
                fl.ImageType = (int)ImageType.Image;
                fl.IsThumbnailAssigned();
            }

            // Reading SqlFile here runs the lazy lookup and marks it done. That lets the file
            // already stored for this slot be deleted, and keeps the assignment below from being
            // overwritten by a later lookup.
            if (SqlFile != null) SqlFileSystem.DeleteFile(SqlFile.ID.ToString());
            SqlFile = fl;

            // Only changes the image object; the change reaches the layout module when SaveData
            // runs.
            ImageSrc.Path = sqlFile.OriginalFileName + sqlFile.OriginalExtension;
            ImageSrc.Guid = sqlFile.ID.ToString();
        }

        public Image ImageSrc { get; set; }
        public UserText Title { get; set; }
        public UserText Url { get; set; }

        public static SQLFileSystem SqlFileSystem
        {
            get
            {
                return sqlFileSystem;
            }
        }

        /// <summary>
        /// Runs on first use of SliderItem and reads InstanceInfo.Infrastructure, so that must be
        /// set by then. Loading level 100 up front is what lets GetFileByID find slide files.
        /// </summary>
        static SliderItem()
        {
            sqlFileSystem = new SQLFileSystem(InstanceInfo.Infrastructure);
            sqlFileSystem.LoadFilesFromLevel(SQLLevels.slUser, 100);

        }

        public void SaveData()
        {
            Url.Save();
            Title.Save();
            ImageSrc.Save();
        }

        /// <summary>
        /// The first read looks up the file by ImageSrc.Guid, and later reads reuse the result even
        /// when it is null. The setter does not mark the lookup done, so a set before any read
        /// would be replaced by the lookup on the next read.
        /// </summary>
        public SQLFile SqlFile
        {
            get
            {
                if (!ImageAssigned)
                    AssignImage();
                return sqlFile;
            }
            set
            {
                sqlFile = value;
            }
        }

        bool ImageAssigned { get; set; }

        /// <summary>
        /// When ImageSrc is null the field keeps its value, and the lookup is still marked done.
        /// </summary>
        void AssignImage()
        {
            if (ImageSrc != null)
                SqlFile = sqlFileSystem.GetFileByID(ImageSrc.Guid);

            ImageAssigned = true;
        }
    }

    public class SliderItemList
    {
        /// <summary>
        /// Slots run from 0 to 4, and this is also the most slides the list can hold.
        /// </summary>
        public const int MAX_SLIDERITEMS_COUNT = 5;

        /// <summary>
        /// Display order, which need not match slot order.
        /// </summary>
        List<SliderItem> list = new List<SliderItem>();

        public List<SliderItem> List
        {
            get
            {
                return list;
            }
        }

        /// <summary>
        /// Appends without clearing, so loading twice into one list duplicates slides. Slots whose
        /// image is missing are skipped, and the result is sorted by SliderItemComparer.
        /// </summary>
        public void LoadData(LayoutModule layModule)
        {
            for (int i = 0; i < MAX_SLIDERITEMS_COUNT; i++)
            {
                if (SliderItem.ItemExists(i, layModule))
                {
                    SliderItem item = SliderItem.Get(i, layModule);
                    if (item != null)
                        list.Add(item);
                }
            }

            list.Sort(new SliderItemComparer());
        }

        /// <summary>
        /// Each item, and each removed one, is saved before the file store commits, including
        /// deletions queued by DeleteNewSlide and AssignImageFromFile.
        /// </summary>
        public void Save()
        {
            foreach (SliderItem item in list)
            {
                item.SaveData();
            }

            // Removed slides are deleted now. A slide added since into the same slot took over
            // the slot's stored objects, so those stay.
            foreach (SliderItem item in RemovedItems)
            {
                if (!list.Exists(i => i.Index == item.Index))
                    item.SaveData();
            }
            RemovedItems.Clear();

            if (SliderItem.SqlFileSystem != null)
                SliderItem.SqlFileSystem.ApplyChanges();

        }

        /// <summary>
        /// Appends the new slide at the end of the list. Returns null and reads no file when every
        /// slot is taken.
        /// </summary>
        public SliderItem AddNewSlide(String ImageSource, LayoutModule layModule)
        {
            return AddNewSlide(ImageSource, layModule, -1);
        }

        /// <summary>
        /// position is a list position from 0 to Count. List.Insert throws outside that range,
        /// after the file has already been read into the store.
        /// </summary>
        public SliderItem InsertNewSlider(String ImageSource, LayoutModule layModule, int position)
        {
            return AddNewSlide(ImageSource, layModule, position);
        }

        /// <summary>
        /// Returns the lowest slot not held by a listed item, or -1 when all five are held. For
        /// example, with slots 0, 1 and 3 listed it returns 2. A removed slide's slot is free again
        /// at once.
        /// </summary>
        public int GetFreeIndex()
        {
            for (int i = 0; i < MAX_SLIDERITEMS_COUNT; i++ )
            {
                bool usedIndex = false;
                foreach (SliderItem item in list)
                {
                    if (item.Index == i)
                    {
                        usedIndex = true;
                        break;
                    }
                }

                if (!usedIndex)
                    return i;

            }
            return -1;
        }


        /// <summary>
        /// index is a list position; an out-of-range value throws before anything is marked. The
        /// three objects are marked deleted with false, the file is deleted from the store, and the
        /// item moves to RemovedItems for Save. Reading SqlFile here may run its lazy lookup first.
        /// </summary>
        public void DeleteNewSlide(int index)
        {
            bool NewObject = false;

            if (list[index].ImageSrc != null) list[index].ImageSrc.SignedAsDeleted(NewObject);
            if (list[index].Title != null) list[index].Title.SignedAsDeleted(NewObject);
            if (list[index].Url != null) list[index].Url.SignedAsDeleted(NewObject);
            if (list[index].SqlFile != null)
                SliderItem.SqlFileSystem.DeleteFile(list[index].SqlFile.ID.ToString());

            RemovedItems.Add(list[index]);

            list.RemoveAt(index);

        }

        /// <summary>
        /// Writes each slide's list position into its image's TextID, so SliderItemComparer
        /// restores this order on a later load once the images are saved. ImageSrc is never null
        /// here, because Create and Get both guarantee it.
        /// </summary>
        public void ReorderList()
        {
            int i = 0;
            foreach (SliderItem item in list)
            {
                item.ImageSrc.ISObject.TextID = (i).ToString();
                i++;
            }
        }


        SliderItem AddNewSlide(String ImageSource, LayoutModule layModule, int position)
        {
            SliderItem item = null;

            // The slot is chosen before anything is created, so a full list creates no objects.
            int index = GetFreeIndex();
            if(index > -1)
                item = SliderItem.Create(index, layModule);

            if (item != null)
            {
                // The file is read before the item joins the list. If reading throws, the item is
                // not listed, though Create may already have made its objects.
                item.AssignImageFromFile(ImageSource);
                if (position == -1)
                    list.Add(item);
                else
                    list.Insert(position, item);
            }

            return item;
        }

        /// <summary>
        /// Removed slides waiting for Save; cleared there after they are written.
        /// </summary>
        List<SliderItem> RemovedItems = new List<SliderItem>();
    }
}
