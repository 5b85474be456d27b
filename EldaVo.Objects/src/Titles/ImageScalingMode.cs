using System.ComponentModel;

namespace EldaVo.Objects.Titles {
    /// <summary>
    /// The image scaling mode - determines how an image will be 
    /// scaled within a given width and height.
    /// </summary>
    public enum ImageScalingMode {
        /// <summary>
        /// No scaling is done to the image
        /// </summary>
        None,

        /// <summary>
        /// The image is scaled to fit within the bounds of the container object.
        /// It will distort the image to fit within a width and height
        /// if necessary.
        /// </summary>
        [Description("Size to Fit")]
        SizeToFit,

        /// <summary>
        /// The image is scaled to fill the container object. It
        /// maintains the aspect ratio, so it might be scaled beyond the
        /// permitted bounds of the container object.
        /// </summary>
        [Description("Maintain Aspect Ratio")]
        MaintainAspectRatio,
    }
}
