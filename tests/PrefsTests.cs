/*
 * Each test instance points TEACHER_DATA at a fresh temporary folder and deletes it on Dispose, so
 * the release-notes check starts with nothing stored.
 */
using System;
using System.IO;
using teacher.module.Services;
using Xunit;

namespace teacher.Tests
{
    public class PrefsTests : IDisposable
    {
        readonly string data = Path.Combine(Path.GetTempPath(), "teacher-prefs-" + Guid.NewGuid().ToString("N"));

        public PrefsTests()
        {
            Environment.SetEnvironmentVariable("TEACHER_DATA", data);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("TEACHER_DATA", null);
            if (Directory.Exists(data))
                Directory.Delete(data, true);
        }

        [Fact]
        public void ReleaseNotesShowOncePerNewVersionAndNotOnTheFirstInstall()
        {
            // With no stored version the first call returns false, as on a first install; a newer
            // version returns true only once.
            Assert.False(Prefs.GetAndSetPatchNotes("1.0"));
            Assert.True(Prefs.GetAndSetPatchNotes("1.1"));
            Assert.False(Prefs.GetAndSetPatchNotes("1.1"));
        }
    }
}
