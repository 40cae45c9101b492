/*
 * Builds target map folders and common name files under a temporary program folder, then checks
 * how the repositories find them. Folder and file names carry address~city~common name, and a name
 * is matched regardless of case and of underscores for spaces. A range such as "10 TO 20 Oak Ave
 * (E)" matches 12 but not 13. FilesToIgnore.txt excludes patterns. Common names are read both from
 * a Common Names.txt inside the target map folders and from CommonNames.dat beside the program.
 */
using System.Linq;
using System.Threading.Tasks;
using DraraRia.Common;
using DraraRia.Repository.CommonName;
using DraraRia.Repository.CommonName.Reader;
using DraraRia.Repository.CommonName.Reader.TextFile;
using DraraRia.Repository.Configuration;
using DraraRia.Repository.Settings;
using DraraRia.Repository.TargetMaps;
using Xunit;

namespace RepositoryTests
{
    public class TargetMapTests
    {
        /// <summary>
        /// For 100 Main St, the folder's files plan and Floors/first match, and so does the file
        /// named for the address, which shows its third part, Front Door. Old.tmp is skipped
        /// through FilesToIgnore.txt, and the common name comes back upper-cased. For 200 Main St,
        /// the file has no third part, so it shows the whole name and the common name is empty.
        /// </summary>
        [Theory]
        [InlineData("100 Main St", "first,Front Door,plan", "CITY HALL")]
        [InlineData("12 Oak Ave", "oak", "EVENS")]
        [InlineData("13 Oak Ave", "", "")]
        [InlineData("200 Main St", "200 Main St", "")]
        public void TargetMaps_AreFoundForAnAddressInTheTargetMapFolders(string address, string expected, string commonName)
        {
            using (var env = new TestEnvironment())
            {
                env.Write("TargetMaps/100 Main St~Town~City Hall/plan.pdf", "");
                env.Write("TargetMaps/100 Main St~Town~City Hall/Floors/first.pdf", "");
                env.Write("TargetMaps/10 TO 20 Oak Ave (E)~Town~Evens/oak.pdf", "");
                env.Write("TargetMaps/Area/100 MAIN_ST~TOWN~Front Door.pdf", "");
                env.Write("TargetMaps/Area/100 Main St~Town~Old.tmp", "");
                env.Write("TargetMaps/Area/FilesToIgnore.txt", "*.tmp");
                env.Write("TargetMaps/Area/200 Main St~Town.pdf", "");
                var filesystem = new FilesystemHelper(env.Path, env.Directory, env.File);
                var repository = new TargetMapRepository(filesystem, new ApplicationSettings(env.Json, env.Profiles, env.Path, env.Settings),
                    new TargetMapHelper(filesystem));

                var names = repository.GetTargetMaps(address, "Town").Select(m => m.DisplayName).OrderBy(n => n);

                Assert.Equal(expected, string.Join(",", names));
                // CommonName is filled in by GetTargetMaps, so it is only meaningful after that
                // call.
                Assert.Equal(commonName, repository.CommonName);
            }
        }

        [Fact]
        public async Task CommonNames_AreReadFromTheDataFileAndTheTargetMapFolders()
        {
            using (var env = new TestEnvironment())
            {
                // A line in Common Names.txt is name,alias;address,city;latitude,longitude, so
                // City Hall and Town Hall become two entries for one place. The .dat line is
                // name;address;city;latitude;longitude.
                env.Write("TargetMaps/Area/Common Names.txt", "City Hall,Town Hall;100 Main St,Town;59.9,10.7");
                env.Write("CommonNames.dat", "Library;200 Oak Ave;Town;59.1;10.2");
                var readers = new ICommonNameDataReader[]
                {
                    new TextFileFromTargetMapDirectoriesCommonNameDataReader(new ApplicationSettings(env.Json, env.Profiles, env.Path, env.Settings)),
                    new TextFileCommonNameDataReader(new AppConfigRepository(), env.Path, env.Assembly, env.File)
                };

                // Results follow the order of the readers, so the folder names come before Library
                // from the data file.
                var names = (await new CommonNameRepository(readers).GetCommonNamesAsync()).ToList();

                Assert.Equal("City Hall|Town Hall|Library", string.Join("|", names.Select(n => n.Name)));
                Assert.Equal("100 Main St,Town,59.9", $"{names[1].Address},{names[1].City},{names[1].GpsLocation.Latitude}");
                Assert.Equal("200 Oak Ave,Town,10.2", $"{names[2].Address},{names[2].City},{names[2].GpsLocation.Longitude}");
            }
        }
    }
}
