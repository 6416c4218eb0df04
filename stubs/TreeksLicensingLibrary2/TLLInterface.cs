/*
 * Stand-in for the licensing library, which can't be had: it finds no licence valid and refuses
 * every activation.
 */
using System;
using TreeksLicensingLibrary2.EasyIntegration.Customisation;

namespace TreeksLicensingLibrary2.EasyIntegration
{
    public class TLLInterface
    {
        private readonly byte[] _licenseData;
        private readonly ProductInfo _product;

        public TLLInterface(byte[] licenseData, ProductInfo product)
        {
            _licenseData = licenseData;
            _product = product;
        }

        public bool CheckLicense()
        {
            return false;
        }

        public bool Activate(string key, out string message)
        {
            message = "The key " + key + " can't be activated: there is no licensing server.";
            return false;
        }

        public string GetOfflineRequest(string key)
        {
            return string.Join("|", _product.Name, _product.Version, Environment.MachineName, key, _licenseData == null ? 0 : _licenseData.Length);
        }
    }
}

namespace TreeksLicensingLibrary2.EasyIntegration.Customisation
{
    public class ProductInfo
    {
        public string Name { get; set; }
        public string Version { get; set; }
    }
}
