/*
 * Holds a file's name with and without extension, its full path, barcode, array id, extension and
 * the path of a referenced array file as string properties that tell listeners when they change,
 * so bound views refresh. Each setter stores the value and raises PropertyChanged through
 * OnPropertyChanged only when the new string differs from the stored one. No setter derives or
 * checks any other property, so the strings need not agree with one another.
 */
using System.ComponentModel;
namespace Zensaro.AnalysisApplication.Infrastructure
{
    public class CelEntity : INotifyPropertyChanged
    {
        private string _fileNameWithoutExtension;
        /// <summary>
        /// FileNameWithoutExtension
        /// </summary>
        public string FileNameWithoutExtension
        {
            get
            { return _fileNameWithoutExtension; }
            set
            {
                // String != compares contents ordinally and with case, so assigning "a.cel" again
                // raises nothing, while "A.cel" counts as a change and notifies.
                if (value != this._fileNameWithoutExtension)
                {
                    this._fileNameWithoutExtension = value;
                    // The literal must match the property name exactly; if the property is renamed
                    // and the literal is not, bindings on it stop refreshing.
                    this.OnPropertyChanged("FileNameWithoutExtension");
                }
            }
        }

        private string _fileName;
        /// <summary>
        /// FileName
        /// </summary>
        public string FileName
        {
            get
            { return _fileName; }
            set
            {
                if (value != this._fileName)
                {
                    this._fileName = value;
                    this.OnPropertyChanged("FileName");
                }
            }
        }

        private string _barcode;
        /// <summary>
        /// Barcode
        /// </summary>
        public string Barcode
        {
            get
            { return _barcode; }
            set
            {
                if (value != this._barcode)
                {
                    this._barcode = value;
                    this.OnPropertyChanged("Barcode");
                }
            }
        }

        private string _arrayId;
        /// <summary>
        /// ArrayId
        /// </summary>
        public string ArrayId
        {
            get
            { return _arrayId; }
            set
            {
                if (value != this._arrayId)
                {
                    this._arrayId = value;
                    this.OnPropertyChanged("ArrayId");
                }
            }
        }

        private string _extension;
        /// <summary>
        /// Extension
        /// </summary>
        public string Extension
        {
            get
            { return _extension; }
            set
            {
                if (value != this._extension)
                {
                    this._extension = value;
                    this.OnPropertyChanged("Extension");
                }
            }
        }

        private string _fullPath;
        /// <summary>
        /// FullPath
        /// </summary>
        public string FullPath
        {
            get
            { return _fullPath; }
            set
            {
                if (value != this._fullPath)
                {
                    this._fullPath = value;
                    this.OnPropertyChanged("FullPath");
                }
            }
        }

        /// <summary>
        /// With no access modifier this field is private, like the other backing fields.
        /// </summary>
        string _referencedArrayFileFullPath;
        /// <summary>
        /// Gets or sets ReferencedArrayFileFullPath.
        /// </summary>
        public string ReferencedArrayFileFullPath
        {
            get
            { return _referencedArrayFileFullPath; }
            set
            {
                if (value != this._referencedArrayFileFullPath)
                {
                    this._referencedArrayFileFullPath = value;
                    this.OnPropertyChanged("ReferencedArrayFileFullPath");
                }
            }
        }

        /// <summary>
        /// OnPropertyChanged
        /// </summary>
        /// <param name="propertyName">propertyName</param>
        void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means the value tested for null is the same one
            // invoked, even if handlers are removed meanwhile; the event starts with an empty
            // handler, so in ordinary use it is not null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// PropertyChanged Event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };
    }

}
