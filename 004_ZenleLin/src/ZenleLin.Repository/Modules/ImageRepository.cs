using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using ZenleLin.Models.Work;
using ZenleLin.Services.Images;

namespace ZenleLin.Repository.Modules
{
    public class ImageRepository
    {
        #region Properties

        /// <summary>
        /// Path of an image kept on the device until it is uploaded ({0}: the outbox item's file name),
        /// in the personal folder where the device's storage creates local files.
        /// </summary>
        public string LocalImagePathFormatter
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "{0}"); }
        }

        #endregion

        #region PreLoadImages

        /// <summary>
        /// Downloads the photos into the image cache so that they show without a network.
        /// </summary>
        public async Task PreLoadImages(IEnumerable<WorkOrderActivity> pictures)
        {
            foreach (var picture in pictures)
            {
                await ImageServices.DownloadImage("woa", picture.woa_u_row_id, true);
            }
        }

        #endregion
    }
}
