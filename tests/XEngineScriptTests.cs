/*
 * Checks the region runner end to end. Each test feeds chat lines on standard input and passes
 * region arguments, then compares the printed "link face texture" lines.
 */
using System;
using System.IO;
using Xunit;

namespace SecondLife
{
    public class XEngineScriptTests
    {
        // Runs Region.cs; gives what it prints.
        private static string Run(string chat, params string[] region)
        {
            Console.SetIn(new StringReader(chat));
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            // Runs the assembly's entry point, which holds Region.cs's top-level statements, with
            // the region list as its args, so the first entry is the owner.
            typeof(XEngineScript).Assembly.EntryPoint.Invoke(null, new object[] { region });
            return output.ToString();
        }

        [Fact]
        public void OwnersChatTexturesTheListedFaces()
        {
            Assert.Equal("8 -1 t\n7 0 t\n5 0 t\n5 1 t\n5 2 t\n5 7 a5d31268-f3f0-4f80-9080-364d0972c474\n4 0 t\n3 0 t\n3 4 t\n3 5 t\n3 6 t\n3 7 t\n",
                Run("300301 owner t\n", "owner"));
        }

        [Fact]
        public void OnlyTheOwnerAndTheOwnersObjectsAreHeard()
        {
            string[] region = { "owner", "thing=owner", "other=other", "theirs=other" };
            // thing is mapped to owner, so its chat textures the same faces as the owner's own
            // chat.
            Assert.Equal(Run("300301 owner t\n", region), Run("300301 thing t\n", region));
            // The first three speakers are an other-owned key, its object and an unlisted key, and
            // 300300 is a channel nobody listened on, so nothing is textured or printed.
            Assert.Equal("", Run("300301 other t\n300301 theirs t\n300301 nobody t\n300300 owner t\n", region));
        }
    }
}
