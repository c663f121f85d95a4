/*
 * Writes a route Request to a file as XML using data contract serialization.
 */
using System.IO;
using System.Runtime.Serialization;
using SelnoTix.Foundation.BeldeZa.GenerateRouteServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Helpers
{
    public class RouteRequestSerializer
    {
        /// <summary>
        /// Serializes a route request to the specified file path
        /// </summary>
        public void Serialize(Request routeRequest, string fileName)
        {
            
            // FileMode.Create replaces any existing file at this path, so only the latest
            // serialized request remains.
            var fs = new FileStream(fileName, FileMode.Create);
            var dataContractSerializer = new DataContractSerializer(typeof(Request));
            dataContractSerializer.WriteObject(fs, routeRequest);
            // Closing flushes the written XML to disk.
            fs.Close();
            fs = null;
        }
    }
}
