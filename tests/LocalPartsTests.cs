/*
 * Exercises helper classes that run entirely in-process: AES and scramble round trips, a
 * switchable file logger, an XML tag rewriter that works on files, a method caller that works by
 * name and raises Catch and Finally events, a static value store that refuses a new value until
 * the old one is read, and wildcard string matching. Files come from TempFile, which hands out
 * unique paths in the temp folder, so no two tests share a file. ZalnoFen keeps static state that
 * lives across tests, so its tests leave that state where the other test can start from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Tests
{
    // Parts that need no outside service: 004, 009, 021, 024, 031, 033.
    public class LocalPartsTests
    {
        /// <summary>
        /// Returns a fresh GUID-named path; with no content the file is not created, which the
        /// logging and missing-file tests rely on.
        /// </summary>
        static string TempFile(string content = null)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            if (content != null) File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void SelmeTix_AesRoundTripAndWrongSecretFails()
        {
            var tix = new CynoRio.SelmeTix();
            string cipher = tix.EncryptAES("Order 4711 paid", "s3cret");
            Assert.NotEqual("Order 4711 paid", cipher);
            Assert.Equal("Order 4711 paid", tix.DecryptAES(cipher, "s3cret"));
            string wrong = null;
            // A wrong secret may either throw or return other text; if it throws, the catch leaves
            // wrong at null, and both outcomes pass the NotEqual below.
            try { wrong = tix.DecryptAES(cipher, "other"); } catch (Exception) { }
            Assert.NotEqual("Order 4711 paid", wrong);
        }

        [Fact]
        public void SelmeTix_ScrambleRoundTrip()
        {
            var tix = new CynoRio.SelmeTix();
            string scrambled = tix.Scramble("Password123!");
            Assert.NotEqual("Password123!", scrambled);
            Assert.Equal("Password123!", tix.Unscramble(scrambled));
        }

        [Fact]
        public void KlarnaFileLogging_WritesOnlyWhenEnabled()
        {
            string path = TempFile();
            var log = new CynoRio.CalnoRio.KlarnaFileLogging { LogFileName = path, LoggingEnabled = false };
            // Disabled logging must not even create the file, since TempFile() left the path
            // without one.
            log.LogData(CynoRio.CalnoRio.KlarnaFileLogging.LogLevels.normal, "hidden");
            Assert.False(File.Exists(path));
            log.LoggingEnabled = true;
            log.LogData(CynoRio.CalnoRio.KlarnaFileLogging.LogLevels.normal, "first");
            // A verbose entry is written as well, so with these settings both levels reach the
            // file, one line each.
            log.LogData(CynoRio.CalnoRio.KlarnaFileLogging.LogLevels.verbose, "second");
            string[] lines = File.ReadAllLines(path);
            Assert.Equal(2, lines.Length);
            // Only the line ends are pinned: whatever prefix the logger writes, each entry ends
            // with a tab, a colon and the message.
            Assert.EndsWith("\t:first", lines[0]);
            Assert.EndsWith("\t:second", lines[1]);
        }

        [Fact]
        public void RenmeRen_PrefixesSessionInfoInBothWays()
        {
            const string xml = "<Root>\n<SessionInfo a=\"1\">x</SessionInfo>\n</Root>";
            const string fixedXml = "<Root>\n<ssu:SessionInfo a=\"1\">x</ssu:SessionInfo>\n</Root>";
            var ren = new CynoRio.RenmeRen();
            string path = TempFile(xml);
            // The file is rewritten in place and the call returns true; the text may come back
            // with a UTF-8 byte order mark, which is trimmed before comparing.
            Assert.True(ren.FixNamespaceInMemory(path));
            Assert.Equal(fixedXml, File.ReadAllText(path).TrimStart('\uFEFF'));
            path = TempFile(xml);
            // The loop variant needs a fresh copy because the first call already changed the file;
            // it may add a trailing line break, hence TrimEnd, and it must remove its .TEMP
            // working file when done.
            Assert.True(ren.FixNamespaceLoop(path));
            Assert.Equal(fixedXml, File.ReadAllText(path).TrimStart('\uFEFF').TrimEnd());
            Assert.False(File.Exists(path + ".TEMP"));
        }

        [Fact]
        public void RenmeRen_MissingFileGivesFalseAndMessage()
        {
            var ren = new CynoRio.RenmeRen();
            // TempFile() without content gives a path with no file, so both methods must fail with
            // false and leave a non-empty LastErrorMessage.
            Assert.False(ren.FixNamespaceInMemory(TempFile()));
            Assert.NotEqual("", ren.LastErrorMessage);
            Assert.False(ren.FixNamespaceLoop(TempFile()));
            Assert.NotEqual("", ren.LastErrorMessage);
        }

        /// <summary>
        /// Target is invoked only through IxroTix by method name: Add returns a value, Mixed is
        /// generic so the caller must infer T, and Fail throws to drive the Catch path.
        /// </summary>
        public class Target
        {
            public int Add(int a, int b) { return a + b; }
            public string Mixed<T>(object o, IEnumerable<T> e) { return o + ":" + e.Count(); }
            public void Fail(string why) { throw new InvalidOperationException(why); }
        }

        [Fact]
        public void IxroTix_CallsByNameAndRaisesEvents()
        {
            var ix = new CynoRio.IxroTix.IxroTix();
            var caught = new List<string>();
            var finals = new List<string>();
            // The Catch handler gets an exception whose Message is the one Fail threw, so the test
            // checks "Fail:boom" and not the message of a wrapping exception.
            ix.Catch += (s, m, e) => caught.Add(m.Name + ":" + e.Message);
            ix.Finally += (s, m) => finals.Add(m.Name);
            var target = new Target();

            // TryCatch invokes the method and returns its result but raises no Finally event,
            // which the Empty check right after proves.
            Assert.Equal(5, ix.TryCatch(target, "Add", new List<object> { 2, 3 }));
            Assert.Empty(finals);
            Assert.Equal(7, ix.TryCatchFinally(target, "Add", new List<object> { 3, 4 }));
            Assert.Equal(new[] { "Add" }, finals);

            // When the target throws, TryCatchFinally raises Catch, then Finally, and returns null
            // instead of a result.
            Assert.Null(ix.TryCatchFinally(target, "Fail", new List<object> { "boom" }));
            Assert.Equal(new[] { "Fail:boom" }, caught);
            Assert.Equal(new[] { "Add", "Fail" }, finals);

            // TryFinally has no catch step: the reflection wrapper exception reaches the test,
            // Finally still fires (three in total) and Catch stays at one entry.
            Assert.Throws<TargetInvocationException>(() => ix.TryFinally(target, "Fail", new List<object> { "again" }));
            Assert.Equal(3, finals.Count);
            Assert.Single(caught);
        }

        [Fact]
        public void IxroTix_FindsOverloadWhoseParametersTakeTheArguments()
        {
            var ix = new CynoRio.IxroTix.IxroTix();
            // A List<string> fits IEnumerable<T> with T as string, and Count gives 2, so the
            // result is "s:2".
            Assert.Equal("s:2", ix.TryCatch(new Target(), "Mixed", new List<object> { "s", new List<string> { "a", "b" } }));
            // T is taken from the argument (int), and a null argument fits the object parameter
            Assert.Equal("s:3", ix.TryCatch(new Target(), "Mixed", new List<object> { "s", new List<int> { 1, 2, 3 } }));
            Assert.Equal(":1", ix.TryCatch(new Target(), "Mixed", new List<object> { null, new List<string> { "a" } }));
        }

        [Fact]
        public void ZalnoFen_ValueKeptUntilRead()
        {
            // The first set succeeds; the second is refused while "red" is still unread, and only
            // after getColor has returned "red" is "blue" accepted.
            Assert.True(CynoRio.ZalnoFen.setColor("red"));
            Assert.False(CynoRio.ZalnoFen.setColor("blue"));
            Assert.Equal("red", CynoRio.ZalnoFen.getColor());
            Assert.True(CynoRio.ZalnoFen.setColor("blue"));
            // Both tests end with the colour read, so whichever runs first, the other's first
            // setColor returns true.
            Assert.Equal("blue", CynoRio.ZalnoFen.getColor());
        }

        [Fact]
        public void ZalnoFen_ClearEmptiesTheValue()
        {
            Assert.True(CynoRio.ZalnoFen.setColor("red"));
            CynoRio.ZalnoFen.clearColor();
            // a cleared value still blocks the next set until it is read
            Assert.False(CynoRio.ZalnoFen.setColor("blue"));
            Assert.Equal("", CynoRio.ZalnoFen.getColor());
            // The group and size values are only checked for being emptied by their clear calls;
            // whether their setters block is not tested.
            CynoRio.ZalnoFen.setColorGroup("warm");
            CynoRio.ZalnoFen.clearColorGroup();
            Assert.Equal("", CynoRio.ZalnoFen.getColorGroup());
            CynoRio.ZalnoFen.setSize("M");
            CynoRio.ZalnoFen.clearSize();
            Assert.Equal("", CynoRio.ZalnoFen.getSize());
            CynoRio.ZalnoFen.setSizeGroup("adult");
            CynoRio.ZalnoFen.clearSizeGroup();
            Assert.Equal("", CynoRio.ZalnoFen.getSizeGroup());
        }

        [Fact]
        public void PelneNia_MatchString()
        {
            var p = new CynoRio.PelneNia();
            // A star matches any run of characters, including none, and the pattern is anchored at
            // both ends: "xABCD" fails at the start, "ABxxCE" at the end, while "ABCDxCD" passes
            // because the star absorbs "CDx".
            Assert.True(p.MatchString("ABxxCD", "AB*CD"));
            Assert.True(p.MatchString("ABCD", "AB*CD"));
            Assert.True(p.MatchString("ABCDxCD", "AB*CD"));
            Assert.True(p.MatchString("anything", "*"));
            Assert.False(p.MatchString("ABxxCE", "AB*CD"));
            Assert.False(p.MatchString("xABCD", "AB*CD"));
            Assert.False(p.MatchString("ABC", "ABCD"));
        }

        [Fact]
        public void PelneNia_FindNextOccurenceAndEndOfString()
        {
            var p = new CynoRio.PelneNia();
            // The search starts at the given index, so from 1 the "AB" at 0 is skipped and the
            // next one is found at 4; no match gives -1.
            Assert.Equal(4, p.FindNextOccurence("ABCDABCD", "AB", 1));
            Assert.Equal(0, p.FindNextOccurence("ABCDABCD", "AB", 0));
            Assert.Equal(-1, p.FindNextOccurence("ABCDABCD", "XY", 0));
            // The result is the index of the last character matched, not a length: "ABxxCD" has
            // six characters, so the match ends at 5.
            Assert.Equal(5, p.FindEndOfString("ABxxCD", "AB*CD"));
            Assert.Equal(-1, p.FindEndOfString("ABxxCE", "AB*CD"));
        }

        [Fact]
        public void PelneNia_ReplacePart()
        {
            var p = new CynoRio.PelneNia();
            // Every occurrence is removed wherever it stands, so "ab1-ab3" loses both "ab", and an
            // empty input stays empty.
            Assert.Equal("123", p.ReplacePart("0123", "0"));
            Assert.Equal("123", p.ReplacePart("1023", "0"));
            Assert.Equal("1-3", p.ReplacePart("ab1-ab3", "ab"));
            Assert.Equal("", p.ReplacePart("", "0"));
        }
    }
}
