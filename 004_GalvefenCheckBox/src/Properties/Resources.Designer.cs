using System.Reflection;
using System.Resources;
using System.Globalization;

namespace GalvefenCheckBox.Properties
{
    // Auto-generated class.
    internal class Resources
    {
        private static ResourceManager _resMgr;
        private static CultureInfo _resCulture;

        /// <summary>
        /// Default constructor, auto generated.
        /// </summary>
        internal Resources() { }

        [System.ComponentModel.EditorBrowsableAttribute
        (System.ComponentModel.EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resMgr, null))
                {
                    ResourceManager temp = new ResourceManager
                    ("GalvefenCheckBox.Properties.Resources", typeof(Resources).Assembly);
                    _resMgr = temp;
                }
                return _resMgr;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute
        (System.ComponentModel.EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return _resCulture;
            }
            set
            {
                _resCulture = value;
            }
        }
    }
}
