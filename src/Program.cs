/*
 * Starts the app: builds a host with default configuration and web defaults, hands setup to
 * Startup, then runs it.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;

namespace BookStoreApp
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // Run blocks until the host stops.
            CreateHostBuilder(args).Build().Run();
        }

        public static IHostBuilder CreateHostBuilder(string[] args)
        {
            return Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(webBuilder => 
                {
                    webBuilder.UseStartup<Startup>();
                });
        }
    }
}
