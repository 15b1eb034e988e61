/*
 * Checks, through the shared game fixture, that the started game sits on the main menu, interface
 * type 1.
 */
using Xunit;

namespace GameTests
{
    [Collection("game")]
    public class StartTests
    {
        private readonly GameFixture fixture;

        public StartTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void GameStartsOnTheMainMenu()
        {
            Assert.Equal(1, fixture.Game.mainInterface.type);
        }
    }
}
