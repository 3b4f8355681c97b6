using System;

namespace Odium.LevelLoading
{
    /// <summary>
    /// Contains Informations containing Level-Number and Description.
    /// </summary>
    public class LevelEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Odium.LevelLoading.LevelEventArgs"/> class.
        /// </summary>
        /// <param name="levelNumber">Level number.</param>
        /// <param name="description">Description.</param>
        public LevelEventArgs(int levelNumber, string description)
        {
            // Both values are stored as given; no check is made on the level number or the
            // description.
            this.LevelNumber = levelNumber;
            this.Description = description;
        }

        /// <summary>
        /// Gets or sets the level number.
        /// </summary>
        /// <value>The level number.</value>
        public int LevelNumber { get; set;}

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }
    }
}
