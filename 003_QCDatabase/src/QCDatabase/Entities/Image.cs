/*
 * Holds a project image as raw bytes with its format, description and creation time, and decodes
 * it to a Bitmap on demand. Decoded bitmaps are kept in the project's BitmapCache under a SHA-1
 * hash of the bytes, so entities with identical bytes share one decoded Bitmap instance.
 * ImageProportion is computed from that bitmap, and SetProject has to run before either property
 * is read.
 */
using QuickCalc;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace QCDatabase.Entities
{
    public class Image : QCDbItem
    {
        public Image() : base()
        {
            ImageID = Guid.NewGuid();
        }

        public Image ShallowCopy()
        {
            return (Image)this.MemberwiseClone();
        }

        [Key, Column(Order = 1)]
        public Guid ImageID { get; set; }

        [Key, Column(Order = 2)]
        public Guid ProjectID { get; private set; }
        public virtual Project Project { get; private set; }
        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }

        /// <summary>
        /// The time and date the image was added to the project's database.
        /// </summary>
        public DateTime CreationTime { get; set; }

        /// <summary>
        /// A textual description for the image.
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// The image's format.
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// The actual binary data for this image.
        /// </summary>
        public Byte[] ImageData { get; set; }

        [NotMapped]
        public Double ImageProportion
        {
            get
            {
                // Yields 0 when there is no bitmap, meaning no data or a PDF; otherwise it is
                // width over height, so 800 by 600 gives about 1.333.
                if (ImageBitmap == null)
                    return 0;
                else
                    return (Double)ImageBitmap.Width / ImageBitmap.Height;
            }
        }

        [NotMapped]
        public Bitmap ImageBitmap
        {
            get 
            {
                // Format is compared case-insensitively, so "PDF" also returns null; Format must
                // be set whenever ImageData is.
                if (ImageData == null || Format.ToLower().Equals("pdf"))
                    return null;

                // hole uniq-key, indem hash genommen wird:
                string hash;
                using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
                {
                    // The 20-byte SHA-1 digest becomes a 28-character Base64 string used as the
                    // cache key.
                    hash = Convert.ToBase64String(sha1.ComputeHash(ImageData));
                };

                if(!Project.BitmapCache.ContainsKey(hash))
                    Project.BitmapCache.Add(hash, QuickCalc.Helpers.ImageFromBinary(ImageData));
                return Project.BitmapCache[hash];
            }
            // Only the bytes are replaced; the next read hashes them anew and caches the result
            // under a new key.
            set { ImageData = QuickCalc.Helpers.ToBinary(value); }
        }
        public override string ToString()
        {
            return this.Description + " - " + this.Format;
        }

        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb(this);
        }

        public override string GetForeignSQL(string ForeignKeyBase = "ImageRow")
        {
            return string.Format(" {0}_ProjectID = '{1}', {0}_ImageID = '{2}'", ForeignKeyBase, ProjectID, ImageID);
        }
    }
}
