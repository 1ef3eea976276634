using BookStoreApp.Data;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System.Diagnostics;
namespace BookStoreApp
{
    public class Startup
    {
        private IConfiguration config;

        public Startup(IConfiguration config)
        {
            this.config = config;
        }
        // this method gets called bu the runtime. use this 
        // method to add services to the container
        // reg lyric cycle/ reousrce managment and dependecy injucton
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddControllers();
            // Singleton so every request shares one in-memory author list; a per-request lifetime
            // would start each request from the sample data again.
            services.AddSingleton<IAuthorRepository, MockAuthorRepository>();
        }
        // this method gets called by the runtime use this 
        // method to configure the http request pipeline
        public void Configure(IApplicationBuilder app , IWebHostEnvironment env)
        {
            // The detailed error page, with stack traces, is shown only in the Development
            // environment.
            if(env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            //Middleware that looks at incoming http req and determines if we have an route that matches or not
            // if not it return 404
            app.UseRouting();
            // Must follow UseRouting; it runs whichever endpoint routing matched.
            app.UseEndpoints(endpoints =>
            {
                endpoints.MapGet("/", async context =>
                {
                    await context.Response.WriteAsync("Hello World!");
                });
                endpoints.MapGet("/Message",async context =>
                {
                    // Reads the "Message" key from configuration, so appsettings or an environment
                    // variable can set it.
                    await context.Response.WriteAsync(config["Message"]);
                });
                endpoints.MapGet("/ShowProcess", async context =>
                {
                    // Shows which process is hosting the app.
                    await context.Response.WriteAsync("Current Process " + Process.GetCurrentProcess().ProcessName);
                });
                // Adds the attribute-routed controllers alongside the inline routes above.
                endpoints.MapControllers();
            });
        }
    }
}
