using System.Windows.Forms;

namespace OptiStore
{
    /// <summary>
    /// Holds the supplier details shown with the product. Each property starts with the matching
    /// constant, and any of them can be replaced at run time.
    /// </summary>
    public class Provider
    {
        /// <summary>
        /// Contains the product's version information
        /// </summary>
        public const string VERSION = "V3.10 rev1d";

        /// <summary>
        /// Contains the product's name and version
        /// </summary>
        public const string APPLICATIONNAME = "OptiStore V3";

        /// <summary>
        /// Contains the product's short name 
        /// </summary>
        public const string APPLICATIONNAMESHORT = "OptiStore";
        
        /// <summary>
        /// Contains the software supplier information
        /// </summary>
        public const string PROVIDER = "Sample Supplier Company";
        /// <summary>
        /// The web site of your company
        /// </summary>
        public const string WEBADDRESS = "www.supplier.example";
        
        /// <summary>
        /// The email contact address
        /// </summary>
        public const string EMAIL = "sales@supplier.example";        
        
        /// <summary>
        /// Contains physical contact information - post address, telephone and fax numbers
        /// </summary>
        public const string CONTACTWAY =  "1 Sample Street\nSampletown\nSample County\nAB1 2CD\n\nTel +00(0) 1234 567890\nFax +00(0) 1234 567891";

        /// <summary>
        /// Fields are protected so that a derived class can set other supplier details without
        /// going through the setters.
        /// </summary>
        protected string provider;
        /// <summary>
        /// The provider of this software
        /// </summary>
        public string Supplier
        {
            set
            {
                this.provider = value;
            }
            get
            {
                return this.provider;
            }
        }
        protected string webAddress;
        /// <summary>
        /// The web site of the provider
        /// </summary>
        public string WebSite
        {
            set
            {
                this.webAddress = value;
            }
            get
            {
                return this.webAddress;
            }
        }

        protected string email;
        /// <summary>
        /// The provider's email address
        /// </summary>
        public string Email
        {
            set
            {
                this.email = value;
            }
            get
            {
                return this.email;
            }
        }

        protected string contactWay;
        /// <summary>
        /// The way to contact the provider
        /// </summary>
        public string Address
        {
            set
            {
                this.contactWay = value;
            }
            get
            {
                return this.contactWay;
            }
        }

        /// <summary>
        /// Constructor containing some default values 
        /// </summary>
        public Provider()
        {
            // Copies the constants into the fields so that callers changing a property never alter
            // the constant defaults.
            provider = PROVIDER;
            webAddress = WEBADDRESS;
            email = EMAIL;
            // The line breaks stay in the text, so the address, phone and fax each show on their
            // own line in a multi-line label.
            contactWay = CONTACTWAY;
        }
    }
}
