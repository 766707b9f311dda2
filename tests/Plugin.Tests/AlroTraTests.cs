/*
 * Checks where the AlroTra config loader looks and when the settings model saves. Load is expected
 * to take the user file, else the base file, else the default. ConfigSave is expected to write the
 * file and replace the cached config only after the permission popup is confirmed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Plugin.AlroTra.App.Helpers.Config;
using Plugin.AlroTra.App.Models;
using Plugin.AlroTra.App.Wpf.Models.Configs;
using LazyCache;
using Xunit;

namespace Plugin.Tests
{
    public class AlroTraTests
    {
        [Fact]
        public void LoadTakesTheUserFileElseTheBaseFileElseTheDefault()
        {
            // The FakeHost gives a new, empty configs directory, so this first Load finds no file
            // and returns the default.
            var host = new FakeHost();
            var loader = new AlroTraPluginConfigLoader();
            Assert.NotNull(loader.Load());

            // A base file that can't be read shows where Load looks.
            File.WriteAllText(Path.Combine(host.ConfigsDirectory, "base.quademex_plugin_config.xml"), "<Broken/>");
            // No user file exists yet, so Load reaches the broken base file and fails on it.
            Assert.Throws<InvalidOperationException>(() => loader.Load());

            // Save writes the user file. Load then takes that file ahead of the broken base file
            // and no longer throws.
            loader.Save(AlroTraPluginConfig.Default);
            Assert.Equal("AlroTraPluginConfig", XDocument.Load(Path.Combine(host.ConfigsDirectory, "quademex_plugin_config.xml")).Root.Name);
            Assert.NotNull(loader.Load());
        }

        [Fact]
        public void ApplySavesOnlyWhenThePermissionIsConfirmed()
        {
            var host = new FakeHost();
            AlroTra.PluginContext.Initialize();
            var subscriptions = new Stack<IDisposable>();
            AlroTra.Main.Run(subscriptions);
            Assert.Equal(new[] {"AlroTra settings"}, host.Buttons.Keys);

            var configPath = Path.Combine(host.ConfigsDirectory, "quademex_plugin_config.xml");
            var cached = new AlroTraPluginConfig();
            // Seeding the cache with a known instance lets the checks below tell whether
            // ConfigSave replaced the cached config.
            AlroTra.PluginContext.AppCache.Add("AlroTraPluginConfig", cached);
            // ConfirmsPermission is still false, so the popup is refused: no file is written and
            // the cache keeps the same object.
            new AlroTraPluginConfiguratorModel(host).ConfigSave();
            Assert.False(File.Exists(configPath));
            Assert.Same(cached, AlroTra.PluginContext.AppCache.Get<AlroTraPluginConfig>("AlroTraPluginConfig"));

            host.ConfirmsPermission = true;
            new AlroTraPluginConfiguratorModel(host).ConfigSave();
            Assert.True(File.Exists(configPath));
            Assert.NotSame(cached, AlroTra.PluginContext.AppCache.Get<AlroTraPluginConfig>("AlroTraPluginConfig"));
            Assert.DoesNotContain(host.Log, line => line.StartsWith("ERROR"));
            // Releases what Run pushed, which removes the settings button from this host.
            subscriptions.Pop().Dispose();
        }
    }
}
