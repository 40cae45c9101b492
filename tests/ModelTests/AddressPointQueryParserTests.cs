/*
 * Checks how AddressPointQueryParser splits a query into address parts. Words before the first
 * comma give the house number, directions, street name, street type and a unit after "#". The
 * later comma-separated parts give city, zip and county lists and the state.
 */
using DraraRia.Common.Query;
using Xunit;

/// <summary>
/// The address parser with the street types RuntimeSettings reads from App.config (ST,AVE,RD,DR,LN).
/// </summary>
public class AddressPointQueryParserTests
{
    /// <summary>
    /// Only types in the configured list count as street types.
    /// </summary>
    private readonly AddressPointQueryParser parser = new AddressPointQueryParser(ProgramParts.CreateRuntimeSettings());

    [Theory]
    [InlineData("12 N MAIN ST #4B", "12", "N", "MAIN", "ST", "", "4B")]
    [InlineData("7 ELM AVE SW", "7", "", "ELM", "AVE", "SW", "")]
    [InlineData("5 N OAK BLVD", "5", "N", "OAK BLVD", "", "", "")]
    [InlineData("N", "", "", "N", "", "", "")]
    [InlineData("ST", "", "", "ST", "", "", "")]
    public void SplitsTheAddress(string query, string house, string preDir, string name, string type, string sufDir, string unit)
    {
        var parts = parser.Parse(query);

        Assert.Equal(new[] { house, preDir, name, type, sufDir, unit },
            new[] { parts.HouseNumber, parts.StreetPreDir, parts.StreetName, parts.StreetType, parts.StreetSufDir, parts.UnitNumber });
    }

    [Fact]
    public void ReadsCityZipAndCountyListsAndState()
    {
        // Cities are split on OR and zips on AND. The parts come in the order city, zip, county,
        // state.
        var parts = parser.Parse("12 MAIN ST, TOWN OR CITY, 12345 AND 12346, COOK, IL");

        Assert.Equal(new[] { "TOWN", "CITY" }, parts.Municipality);
        Assert.Equal(new[] { "12345", "12346" }, parts.ZipCode);
        Assert.Equal(new[] { "COOK" }, parts.County);
        Assert.Equal("IL", parts.State);
    }
}
