// Stand-in for a context made by Context.CreateConfigurationContext: the same device with another configuration.
using Android.Content.Res;

namespace Android.Content
{
    internal sealed class ConfigurationContext : ContextWrapper
    {
        public ConfigurationContext(Context baseContext, Configuration configuration) : base(baseContext)
        {
            Configuration = configuration;
        }

        public Configuration Configuration { get; }
    }
}
