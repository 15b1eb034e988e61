/*
 * Loads the textures and models used by six world renderers: health bars, objects, particles,
 * projectiles, weapons and asteroids. It hands each renderer the assets it draws with. Init must
 * run once the game's ContentManager is usable and before any of these renderers draws, since
 * their asset fields stay unset until then. Except for health bars, which set themselves up
 * through their own Init, each renderer also receives the Game1 instance through gridGame. Loads
 * run one after another through game.Content, so a missing asset makes Load throw and leaves every
 * later renderer in the sequence without its assets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Holds the shared renderer instances for the object grid and fills them with content in a
    /// single Init call.
    /// </summary>
    public class ObjectGridResources
    {
        /// <summary>
        /// Each renderer is created together with this holder, so callers can reach it before Init
        /// runs, but it holds no textures or models until then.
        /// </summary>
        public HealthBars healthBars = new HealthBars();
        public ObjectInstance objectInstance = new ObjectInstance();
        public ParticleInstance particleInstance = new ParticleInstance();
        public ProjectileInstance projectileInstance = new ProjectileInstance();
        public WeaponInstance weaponInstance = new WeaponInstance();
        public AsteroidInstance asteroidInstance = new AsteroidInstance();

        /// <summary>
        /// Runs the health bars' own setup first, then fills asteroids, objects, projectiles,
        /// particles and weapons in that order. Each group is assigned its gridGame before its
        /// assets are loaded.
        /// </summary>
        public void Init(Game1 game)
        {
            // Health bars load their own content from the game, unlike the other renderers, whose
            // fields are filled directly below.
            this.healthBars.Init(game);

            // Asteroids get four model variants in two detail sets (plain and High) and two
            // textures. They also get four scrap models, each paired with its own scrap texture.
            this.asteroidInstance.gridGame = game;
            this.asteroidInstance.asteroidTexture1 = game.Content.Load<Texture2D>(@"M\Misc\asteroid1Texture");
            this.asteroidInstance.asteroidTexture2 = game.Content.Load<Texture2D>(@"M\Misc\AsteroidTexture1High");
            this.asteroidInstance.asteroidModel1 = game.Content.Load<Model>(@"M\Misc\asteroid1");
            this.asteroidInstance.asteroidModel2 = game.Content.Load<Model>(@"M\Misc\asteroid2");
            this.asteroidInstance.asteroidModel3 = game.Content.Load<Model>(@"M\Misc\asteroid3");
            this.asteroidInstance.asteroidModel4 = game.Content.Load<Model>(@"M\Misc\asteroid4");
            this.asteroidInstance.asteroidModel1High = game.Content.Load<Model>(@"M\Misc\asteroid1High");
            this.asteroidInstance.asteroidModel2High = game.Content.Load<Model>(@"M\Misc\asteroid2High");
            this.asteroidInstance.asteroidModel3High = game.Content.Load<Model>(@"M\Misc\asteroid3High");
            this.asteroidInstance.asteroidModel4High = game.Content.Load<Model>(@"M\Misc\asteroid4High");
            this.asteroidInstance.scrapTexture1 = game.Content.Load<Texture2D>(@"M\Misc\scrap1Texture");
            this.asteroidInstance.scrapTexture2 = game.Content.Load<Texture2D>(@"M\Misc\scrap2Texture");
            this.asteroidInstance.scrapTexture3 = game.Content.Load<Texture2D>(@"M\Misc\scrap3Texture");
            this.asteroidInstance.scrapTexture4 = game.Content.Load<Texture2D>(@"M\Misc\scrap4Texture");
            this.asteroidInstance.scrapModel1 = game.Content.Load<Model>(@"M\Misc\scrap1");
            this.asteroidInstance.scrapModel2 = game.Content.Load<Model>(@"M\Misc\scrap2");
            this.asteroidInstance.scrapModel3 = game.Content.Load<Model>(@"M\Misc\scrap3");
            this.asteroidInstance.scrapModel4 = game.Content.Load<Model>(@"M\Misc\scrap4");

            // Object assets cover ship and building skins with their separate glass layers, shield
            // visuals, three base-level models and the fleet symbol models.
            this.objectInstance.gridGame = game;
            this.objectInstance.unionTexture = game.Content.Load<Texture2D>(@"M\B\U\UnionShipSkin1");
            this.objectInstance.unionTextureGlass = game.Content.Load<Texture2D>(@"M\Ships\UnionShipSkin1Glass");
            this.objectInstance.unionTextureSmall = game.Content.Load<Texture2D>(@"M\Ships\UnionSmallSkin1");
            this.objectInstance.unionTextureSmallGlass = game.Content.Load<Texture2D>(@"M\Ships\UnionSmallSkinGlass1");
            this.objectInstance.fighterTexture = game.Content.Load<Texture2D>(@"M\Ships\empireLightFighter1Skin");
            this.objectInstance.fighterTextureGlass = game.Content.Load<Texture2D>(@"M\Ships\empireLightFighter1SkinGlass");
            this.objectInstance.frigateTexture = game.Content.Load<Texture2D>(@"M\Ships\EmpireFrigateSkin");
            this.objectInstance.frigateTextureGlass = game.Content.Load<Texture2D>(@"M\Ships\EmpireModuleSkin2Glass");
            this.objectInstance.cruiserTexture = game.Content.Load<Texture2D>(@"M\Ships\EmpireCruiserSkin");
            this.objectInstance.empireTexture = game.Content.Load<Texture2D>(@"M\Ships\EmpireModuleSkin1");
            this.objectInstance.buildingTextureGlass = game.Content.Load<Texture2D>(@"M\B\E\EmpireModuleSkin1Glass");
            this.objectInstance.buildingTextureGlassEdges = game.Content.Load<Texture2D>(@"M\B\E\EmpireModuleSkin1GlassEdges");
            this.objectInstance.shieldTexture = game.Content.Load<Texture2D>(@"M\P\shieldTexture");
            this.objectInstance.fighterShieldModel = game.Content.Load<Model>(@"M\P\fighterShield1");
            this.objectInstance.fighterShieldTexture = game.Content.Load<Texture2D>(@"M\P\fighterShieldT");
            this.objectInstance.baseLevel1Model = game.Content.Load<Model>(@"M\celestialBaseLevel1");
            this.objectInstance.baseLevel2Model = game.Content.Load<Model>(@"M\celestialBaseLevel2");
            this.objectInstance.baseLevel3Model = game.Content.Load<Model>(@"M\celestialBaseLevel3");
            this.objectInstance.fleetImmunityModel = game.Content.Load<Model>(@"M\immunityCircle");
            this.objectInstance.fleetMCSModel = game.Content.Load<Model>(@"M\fleetSymbolMCS");
            this.objectInstance.fleetSegmentModel = game.Content.Load<Model>(@"M\fleetSymbolSegment");

            // Projectile textures include one laser-bolt texture per colour plus artillery,
            // wave-pulse and shockwave textures.
            this.projectileInstance.gridGame = game;
            this.projectileInstance.laserBolt1YellowTexture = game.Content.Load<Texture2D>(@"M\P\laserBolt1YellowTexture");
            this.projectileInstance.laserBolt1PurpleTexture = game.Content.Load<Texture2D>(@"M\P\laserBolt1PurpleTexture");
            this.projectileInstance.laserBolt1BlueTexture = game.Content.Load<Texture2D>(@"M\P\laserBolt1BlueTexture");
            this.projectileInstance.laserBolt1RedTexture = game.Content.Load<Texture2D>(@"M\P\laserBolt1RedTexture");
            this.projectileInstance.laserBolt1Texture = game.Content.Load<Texture2D>(@"M\P\laserBolt1Texture");
            this.projectileInstance.laserBolt1WhiteTexture = game.Content.Load<Texture2D>(@"M\P\LaserBolt1WhiteTexture");
            this.projectileInstance.artilleryBoltTexture = game.Content.Load<Texture2D>(@"M\P\laserBoltArtillery");
            this.projectileInstance.wavePulseTexture = game.Content.Load<Texture2D>(@"M\P\wavePulse1Texture");
            this.projectileInstance.wavePulseTexture3 = game.Content.Load<Texture2D>(@"M\P\wavePulseFTL");
            this.projectileInstance.shockwavePartTexture = game.Content.Load<Texture2D>(@"M\P\shockwavePartT");

            // Several asset names here repeat ones already loaded for projectiles. ContentManager
            // caches assets by name, so these calls return the same texture objects rather than
            // new copies.
            this.particleInstance.gridGame = game;
            this.particleInstance.laserBolt1RedTexture = game.Content.Load<Texture2D>(@"M\P\laserBolt1RedTexture");
            this.particleInstance.laserBolt1Texture = game.Content.Load<Texture2D>(@"M\P\laserBolt1Texture");
            this.particleInstance.artilleryBoltTexture = game.Content.Load<Texture2D>(@"M\P\laserBoltArtillery");
            this.particleInstance.wavePulseTexture = game.Content.Load<Texture2D>(@"M\P\wavePulse1Texture");
            this.particleInstance.movingBeamTexture = game.Content.Load<Texture2D>(@"M\P\movingBeamT1");
            this.particleInstance.movingBeamTexture2 = game.Content.Load<Texture2D>(@"M\P\movingBeamT2");
            this.particleInstance.movingWaveTexture = game.Content.Load<Texture2D>(@"M\P\movingWaveT1");
            this.particleInstance.movingCloudsTexture = game.Content.Load<Texture2D>(@"M\P\movingCloudsT1");
            this.particleInstance.movingPulse20percent = game.Content.Load<Texture2D>(@"M\P\pulse20percent1");
            this.particleInstance.gradientTexture1 = game.Content.Load<Texture2D>(@"M\P\gradientT1");
            this.particleInstance.gradientTexture2 = game.Content.Load<Texture2D>(@"M\P\gradientT2");
            this.particleInstance.gradientTexture2R = game.Content.Load<Texture2D>(@"M\P\gradientT2R");
            this.particleInstance.gradientConeTexture1 = game.Content.Load<Texture2D>(@"M\P\gradientConeT2");
            this.particleInstance.fireTexture1 = game.Content.Load<Texture2D>(@"M\P\fireWhiteT1");
            this.particleInstance.glassShatterTexture1 = game.Content.Load<Texture2D>(@"M\P\glassShatterT1");
            this.particleInstance.streaksTexture1 = game.Content.Load<Texture2D>(@"M\P\streaksT1");

            // Weapons reuse skin names already loaded for objects, which again come back from the
            // ContentManager cache. They also get two connecting-tube models, one of them for the
            // glass layer.
            this.weaponInstance.gridGame = game;
            this.weaponInstance.frigateTexture = game.Content.Load<Texture2D>(@"M\Ships\EmpireFrigateSkin");
            this.weaponInstance.frigateTextureGlass = game.Content.Load<Texture2D>(@"M\B\E\EmpireFrigateSkin");
            this.weaponInstance.connectingTubeModel = game.Content.Load<Model>(@"M\B\E\EConnectingTube");
            this.weaponInstance.connectingTubeModelGlass = game.Content.Load<Model>(@"M\B\E\EConnectingTubeGlass");
            this.weaponInstance.unionTexture = game.Content.Load<Texture2D>(@"M\B\U\UnionShipSkin1");
            this.weaponInstance.unionTextureGlass = game.Content.Load<Texture2D>(@"M\Ships\UnionShipSkin1Glass");
        }
    }
}
