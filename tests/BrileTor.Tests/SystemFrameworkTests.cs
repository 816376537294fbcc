using BrileTor.SystemFramework;
using Xunit;

namespace BrileTor.Tests
{
    public class SystemFrameworkTests
    {
        /// The import files a camera's upper-case .JPG as a photo and skips other files.
        [Fact]
        public void ImportTakesPhotosOfEitherCase_AndNoOtherFiles()
        {
            Assert.Equal(MediaType.Photo, Utils.GetMediaType(@"C:\Photos\beach.JPG"));
            Assert.Equal(MediaType.Unknown, Utils.GetMediaType("notes.txt"));
        }

        /// Batch rename's letter serials stay unique past 26 photos.
        [Fact]
        public void SerialLettersGoOnPastZ()
        {
            Assert.Equal("z", Utils.GetSmallCharacter(25));
            Assert.Equal("aa", Utils.GetSmallCharacter(26));
            Assert.Equal("AB", Utils.GetLargeCharacter(27));
        }
    }
}
