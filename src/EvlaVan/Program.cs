using System.ServiceProcess;

namespace EvlaVan
{
    static class Program
    {
        /// <summary>
        /// The service process: the service control manager (or mono-service) runs CEvlaVan.
        /// </summary>
        static void Main()
        {
            ServiceBase.Run(new CEvlaVan());
        }
    }
}
