/*
 * Tests that CInterface.instance yields a working object from the config.xml beside the test
 * assembly, and null when that file is missing or altered. InstanceBeside copies the assembly into
 * a fresh temporary folder, writes the given config there, and loads it in its own
 * AssemblyLoadContext, so each case calls instance on a separate copy of the type.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

namespace PersonSvr.Tests
{
    public class StartTests
    {
        [Fact]
        public void Instance_FromShippedConfig_DecryptsPasswordAndOpensDatabase()
        {
            CInterface db = CInterface.instance("");
            Assert.NotNull(db);
            DataTable dt;
            // Only getDep's boolean result is checked; ErrMsg becomes the assertion's failure
            // message.
            Assert.True(db.getDep(out dt), db.ErrMsg);
            db.Dispose();
        }

        /// <summary>
        /// Loads a copy of PersonSvr.dll from a folder of its own, so that the config.xml beside it
        /// is the one the case writes.
        /// </summary>
        static object InstanceBeside(string config)
        {
            string dir = Directory.CreateTempSubdirectory("personsvr").FullName;
            File.Copy(typeof(CInterface).Assembly.Location, Path.Combine(dir, "PersonSvr.dll"));
            if (config != null) File.WriteAllText(Path.Combine(dir, "config.xml"), config);
            // A separate context lets the copy load beside the assembly the tests reference; true
            // makes the context collectible.
            AssemblyLoadContext context = new AssemblyLoadContext(dir, true);
            Assembly copy = context.LoadFromAssemblyPath(Path.Combine(dir, "PersonSvr.dll"));
            return copy.GetType("PersonSvr.CInterface").GetMethod("instance").Invoke(null, new object[] { "" });
        }

        [Fact]
        public void Instance_WithMissingOrMalformedConfig_IsNull()
        {
            string shipped = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "config.xml"));
            Assert.Null(InstanceBeside(null));
            Assert.Null(InstanceBeside("<config><dbType>PostgreSQL</dbType></config>"));
            // Each of these cases changes one element of the shipped file, so only that change
            // separates it from the final call that passes.
            Assert.Null(InstanceBeside(shipped.Replace("<dbKey>PersonSvrKey</dbKey>", "<dbKey>another key</dbKey>")));
            Assert.Null(InstanceBeside(shipped.Replace("<dbType>PostgreSQL</dbType>", "<dbType>Access</dbType>")));
            Assert.NotNull(InstanceBeside(shipped));
        }
    }
}
