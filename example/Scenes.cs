// The console host's two scenes, "menu" and "towers_level", built from the game's classes:
// plain objects, no art. Prefabs sit under an inactive holder, so they neither run nor collide
// until they are instantiated.
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
    /// <summary>The level's enemies, one a level, named for minion.Die's branches.</summary>
    static readonly string[] enemyNames = { "GOLEM", "EVIL_HEAD", "Demon", "Arachnid", "GIANT_RAT", "GIANT_VIPER",
        "STANDARD_WOLF", "DRAGONIDE", "HYDRA", "lizard_warrior", "MOUNTAIN DRAGON FULL", "wyvern", "GHOUL", "MUMMY",
        "skeleton_knight", "UNDEAD", "VAMPIRE", "CYCLOP", "GOBLIN", "KOBOLD", "ogre", "ORC", "TROLL", "CHIMERA",
        "GRIFFON", "HARPY", "MANTICORA", "WEREWOLF", "TREE_ENT" };

    /// <summary>
    /// Tower kinds in setTower's order (index = kind × 3 + level - 1): name, price of level 1, and
    /// the kind's part: "P:" a particle turret's shot tag, "B:" a projectile turret's, or the
    /// support tower or tesla.
    /// </summary>
    static readonly (string name, int price, string shot)[] towerKinds = {
        ("Gatling", 100, "P:GatlingFire"), ("Radar", 150, "Radar"), ("Acid", 120, "P:PoisonSpray"),
        ("Laser", 130, "B:LightingSphere"), ("Crystal", 140, "Crystal"), ("Canon", 160, "P:CanonFire"),
        ("MoneyHammer", 150, "MoneyHammer"), ("Gaus", 200, "B:GausShot"), ("Rocket1", 170, "B:fireSphere"),
        ("Tesla", 190, "Tesla"), ("Machinegun", 150, "P:MachinegunFire"), ("Mortar", 210, "P:MortarFire"),
        ("Crossbow", 140, "B:Arrow"), ("FireLight", 180, "P:FireBreath"), ("Plasma", 250, "B:IceProjectile"),
        ("Rocket2", 230, "B:poisonSphere") };

    public static void Register()
    {
        // Stores the builder methods by scene name; no objects are built here.
        Engine.scenes["menu"] = Menu;
        Engine.scenes["towers_level"] = Level;
    }

    static GameObject Obj(string name, Transform parent = null, Vector3 position = default, bool active = true)
    {
        var o = new GameObject(name);
        // The parent is set before localPosition, so the position is relative to the parent, or a
        // world position when parent is null.
        o.transform.parent = parent;
        o.transform.localPosition = position;
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, Transform parent = null, Vector3 position = default, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, position, active).AddComponent<T>();
    }

    static GameObject[] Objs(string prefix, int count, Transform parent, bool active = true)
    {
        // Names run from prefix0 up, e.g. Objs("star", 5, ...) gives star0 to star4, all under one
        // parent.
        return Enumerable.Range(0, count).Select(i => Obj(prefix + i, parent, default, active)).ToArray();
    }

    static void Menu()
    {
        var menu = Add<mainmenu>("menu");
        menu.tlacitkaMenu = new[] { Obj("mainButtons"), Obj("optionsPanel", active: false) };
        menu.toggle = Add<UIToggle>("joystickToggle");
        menu.ImageToShare = new Texture2D();
    }

    static void Level()
    {
        // Children of this inactive holder are inactive in the hierarchy, so Commands' Find and
        // Hit skip them.
        var prefabs = Obj("prefabs", active: false).transform;
        // The UI sits 100 units above the map, whose objects lie at heights 0 to 3.4, so the few
        // UI colliders overlap nothing there.
        var ui = Obj("ui", position: new Vector3(0, 100, 0)).transform;

        var rig = Obj("camera", position: new Vector3(20, 30, 30));
        // The MainCamera tag together with the Camera component is what Camera.main looks for.
        rig.tag = "MainCamera";
        rig.transform.rotation = Quaternion.Euler(90, 0, 0);
        rig.AddComponent<Camera>();
        var ray = rig.AddComponent<ScreenRaycaster>();
        rig.AddComponent<DragRecognizer>();
        rig.AddComponent<TBPan>();
        rig.AddComponent<ColorCorrectionCurves>();
        rig.AddComponent<Tonemapping>();

        var gui = Add<guiScript>("gui", ui);
        // One raycaster serves both fields; tapSkript reads its canCastSpells through screenRay.
        gui.screenRay = gui.Tap = ray;
        gui.kameraSGlowemLOW = rig.AddComponent<BloomOptimized>();
        gui.kameraSGlowemLowTower = Add<BloomOptimized>("towerCamera", ui);
        gui.kameraSGlowemLowMinions = Add<BloomOptimized>("minionCamera", ui);
        gui.animaceNGUI = Objs("animaceNGUI", 7, ui);
        foreach (var o in gui.animaceNGUI)
            o.AddComponent<Animator>();
        gui.activeTlacitka = Objs("activeTlacitka", 3, ui);
        gui.money = Add<UILabel>("money", ui);
        gui.zivoty = Add<UILabel>("zivoty", ui);
        gui.wave = Add<UILabel>("wave", ui);
        gui.wave.text = "WAVE: 1";
        gui.reward = Add<UILabel>("reward", ui);
        gui.moneySound = Add<AudioSource>("moneySound", ui);
        gui.buildSound = Add<AudioSource>("buildSound", ui);
        gui.denySound = Add<AudioSource>("denySound", ui);
        // Sixteen tower entries match the tower kinds and 29 minion entries match enemyNames, all
        // created hidden.
        gui.detailViewTowerWindow = Objs("towerWindow", 16, ui, false);
        gui.detailViewTowerObj = Objs("towerObj", 16, ui, false);
        gui.detailViewMinionDesc = Objs("minionDesc", 29, ui, false);
        gui.detailViewMinionObj = Objs("minionObj", 29, ui, false);
        gui.detailViewObjNaPrepnuti = Objs("naPrepnuti", 15, ui);
        gui.detailViewObjNaPrepnuti[7].AddComponent<BoxCollider>();
        gui.topHintButtons = Objs("topHint", 5, ui, false);
        for (int i = 0; i < 2; i++)
        {
            gui.topHintButtons[i].AddComponent<UISprite>();
            gui.topHintButtons[i].AddComponent<UIButton>();
        }
        gui.topHintButtons[4].SetActive(true);
        gui.topHintButtons[4].AddComponent<Animator>();
        gui.stars = Objs("star", 5, ui, false);
        gui.zamky = Objs("zamek", 15, ui);
        gui.priceLabely = Objs("priceLabel", 15, ui, false);
        gui.levelCompleteWindow = Obj("levelCompleteWindow", ui, active: false);
        gui.gameCompleteWindow = Obj("gameCompleteWindow", ui, active: false);
        gui.gameOverWindow = Obj("gameOverWindow", ui, active: false);
        gui.cooldownSprites = Enumerable.Range(0, 4).Select(i =>
        {
            // Four cooldown sprites, one per spell in tapSkript.kouzla; each starts empty at
            // fillAmount 0 and reopens canCastSpellsArray[index] on gui when its refill runs out.
            var f = Add<FillAmountLower>("cooldown" + i, ui);
            f.gameObject.AddComponent<UISprite>().fillAmount = 0f;
            f.index = i;
            f.gui = gui;
            return f;
        }).ToArray();
        gui.reklamy = new[] { Add<UnityAdsPlay>("unityAds", ui).gameObject, Add<Applovin_example>("applovin", ui).gameObject,
            Add<ChartBoostC>("chartboost", ui).gameObject };
        gui.slider = Add<UISlider>("glowSlider", ui);
        // These hooks take the place of NGUI's On Value Change list, so the slide command reaches
        // gui.zmenGlow and gui.Sound.
        gui.slider.onChange = gui.zmenGlow;
        gui.sliderVolume = Add<UISlider>("volumeSlider", ui);
        gui.sliderVolume.onChange = gui.Sound;
        gui.jostick = Obj("joystick", ui);
        gui.detail = Objs("detail", 2, null, false);

        var path = Add<SWS.PathManager>("path");
        path.tag = "Path";
        // The waypoints are children of a path at the origin, so their local points are also world
        // points: a straight line along z 20 from x -10 to x 85.
        path.waypoints = new[] { Obj("waypoint0", path.transform, new Vector3(-10, 0, 20)).transform,
            Obj("waypoint1", path.transform, new Vector3(85, 0, 20)).transform };
        var end = Add<konecCesty>("endOfPath", null, new Vector3(85, 0, 20));
        end.guiScript = gui;
        // The end box sits on the last waypoint; with this size 2 box and an enemy's default size
        // 1 box, an enemy on that line overlaps it once it is within 1.5 in x, from x 83.5.
        end.gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);

        var goldPrefab = Add<gold>("gold", prefabs).gameObject;
        // Gold needs a collider, because Hit only selects objects with an enabled one.
        goldPrefab.AddComponent<BoxCollider>();
        var waves = Add<wave>("packs");
        waves.tag = "Packs";
        waves.guiskript = gui;
        waves.bod = path.waypoints[0];
        // Levels count from 1, so GOLEM is level 1 and TREE_ENT level 29.
        waves.enemies = enemyNames.Select((n, i) => Enemy(n, i + 1, goldPrefab, prefabs)).ToArray();
        gui.waveSkript = waves;

        // Kinds outer and levels inner give 48 towers in the order setTower indexes: Radar level 2
        // is 1 × 3 + 2 - 1 = 4.
        var towers = towerKinds.SelectMany(k => Enumerable.Range(1, 3).Select(level => Tower(k, level, prefabs))).ToArray();
        var builder = Add<TowerBuilder>("touch");
        builder.guiScript = gui;
        // All 51 build slots share the same tower array.
        builder.doubleTapObject = Enumerable.Range(0, 51).Select(i => Slot(i, towers)).ToArray();
        var tap = builder.gameObject.AddComponent<tapSkript>();
        tap.guiScript = gui;
        // The order fixes spellIndex: 0 is SpellDeath and 3 SpellImpact.
        tap.kouzla = new[] { "SpellDeath", "SpellLightning", "SpellHole", "SpellImpact" }.Select(Spell).ToArray();

        // Chests start inactive, so taps reach them only after something activates them.
        gui.chesty = new[] { Chest("chest0", new Vector3(30, 0, 8), gui, goldPrefab), Chest("chest1", new Vector3(45, 0, 32), gui, goldPrefab) };
    }

    static GameObject Enemy(string name, int level, GameObject goldPrefab, Transform parent)
    {
        var o = Obj(name, parent);
        // The Player tag is what konecCesty and Projectile_BallTurret check when an enemy enters
        // their trigger.
        o.tag = "Player";
        var m = o.AddComponent<minion>();
        m.splineM = o.AddComponent<SWS.splineMove>();
        o.AddComponent<BoxCollider>();
        o.AddComponent<AudioSource>();
        o.AddComponent<Animation>();
        o.AddComponent<ColliderDisplayText>();
        // Stats grow with level: GOLEM at level 1 has 100 health and drops 10 money, TREE_ENT at
        // 29 has 1220 and 66.
        m.maxHealth = 60 + 40 * level;
        m.money = 8 + 2 * level;
        m.moveSpeed = 3f;
        // level % 3 cycles through the first three armor values: level 1 gives 1, level 2 gives 2,
        // level 3 gives 0.
        m.armorType = (minion.armorTypes)(level % 3);
        m.moneyPrefab = goldPrefab;
        m.Hideobject = Obj("hide", o.transform, active: false);
        m.particleEffect = Objs("effect", 3, o.transform, false);
        m.specialDead = Obj("specialDead", o.transform, active: false);
        m.currentMeshes = new[] { Obj("mesh", o.transform) };
        return o;
    }

    static GameObject Tower((string name, int price, string shot) kind, int level, Transform parent)
    {
        var o = Obj("Tow_" + kind.name + level, parent);
        o.AddComponent<SphereCollider>().radius = 5.25f;
        o.AddComponent<Animator>();
        var zvuk = o.AddComponent<AudioSource>();
        var partikly = Obj("partikly", o.transform, active: false);
        // price is the cost of this level and total the sum of all levels so far, p(L + 1)/2
        // summed from 1 to L: for Gatling at 100 the prices are 100, 150, 200 and the totals 100,
        // 250, 450.
        int price = kind.price * (level + 1) / 2;
        int total = kind.price * (level * level + 3 * level) / 4;
        // Level 3 is the last, so it can't be upgraded.
        bool up = level < 3;
        // Damage is 50, 70 and 90 for levels 1 to 3.
        int damage = 30 + 20 * level;
        if (kind.shot == "Crystal" || kind.shot == "MoneyHammer" || kind.shot == "Radar")
        {
            // Crystal and MoneyHammer towers are tagged with their name; Radar gets no tag here.
            if (kind.shot != "Radar")
                o.tag = kind.shot;
            var s = o.AddComponent<supportTower>();
            (s.price, s.totalPrice, s.canBeUpgraded, s.Partikly) = (price, total, up, partikly);
            // Only Radar gets a radius share, 0.2, 0.3 and 0.4 by level; all three support kinds
            // set minionSpeedPercent to 0.8, 0.65 or 0.5 and minionMoneyBoost to 2, 4 or 6.
            s.radiusPercent = kind.shot == "Radar" ? 0.1f * (level + 1) : 0f;
            s.minionSpeedPercent = new[] { 0.8f, 0.65f, 0.5f }[level - 1];
            s.minionMoneyBoost = 2 * level;
        }
        else if (kind.shot == "Tesla")
        {
            var t = o.AddComponent<tesla>();
            (t.price, t.totalPrice, t.canBeUpgraded, t.Partikly) = (price, total, up, partikly);
            t.particle = Shot("EletricBolt", o, damage, true, 2f);
        }
        else
        {
            // The first letter of the shot entry picks the tag and the shot kind, and Substring(2)
            // drops the P: or B: prefix, so P:GatlingFire makes a GatlingFire particle shot.
            o.tag = kind.shot[0] == 'P' ? "ParticleTower" : "ProjectileTower";
            var t = o.AddComponent<Turret>();
            (t.price, t.totalPrice, t.canBeUpgraded, t.Partikly, t.zvuk) = (price, total, up, partikly, zvuk);
            t.turretControl = Obj("control", o.transform).transform;
            t.muzzlePosition = Obj("muzzle", o.transform, new Vector3(0, 1.5f, 0)).transform;
            // Only Gatling and Acid get their own tower type; every other turret gets nic.
            t.towerType = kind.name == "Gatling" ? Turret.towerTypes.Gatling : kind.name == "Acid" ? Turret.towerTypes.Poison : Turret.towerTypes.nic;
            // Particle shots get the tower's own radius of 5.25, projectile shots a small 0.3
            // sphere.
            t.strela = Shot(kind.shot.Substring(2), o, damage, kind.shot[0] == 'P', kind.shot[0] == 'P' ? 5.25f : 0.3f);
        }
        return o;
    }

    static GameObject Shot(string tag, GameObject tower, int damage, bool particle, float radius)
    {
        // Each tower holds its own inactive shot as a child, which also lets Projectile_BallTurret
        // find its Turret through GetComponentInParent.
        var o = Obj(tag, tower.transform, active: false);
        o.tag = tag;
        o.AddComponent<SphereCollider>().radius = radius;
        if (particle)
            o.AddComponent<particleProjectile>().damage = damage;
        else
            o.AddComponent<Projectile_BallTurret>().damage = damage;
        return o;
    }

    static GameObject Slot(int i, GameObject[] towers)
    {
        // Slots come in pairs through integer i / 2: slots 0 and 1 sit at x 75, 2 and 3 at 72.6,
        // slot 50 at 15; even ones at z 17 and odd at z 23, either side of the path at z 20.
        var o = Obj("slot" + i, null, new Vector3(75 - i / 2 * 2.4f, 3.4f, i % 2 == 0 ? 17 : 23));
        o.tag = "BaseTower";
        o.AddComponent<BoxCollider>();
        var set = o.AddComponent<setTower>();
        set.veze = towers;
        var mod = o.AddComponent<modifyTower>();
        mod.skriptSetTower = set;
        mod.sphere = Obj("sphere", o.transform, active: false);
        return o;
    }

    static GameObject Spell(string tag)
    {
        // Parked inactive far off the map, at 500 on each axis, until tapSkript moves it to the
        // tapped point.
        var o = Obj(tag, null, new Vector3(500, 500, 500), false);
        o.tag = tag;
        o.AddComponent<SphereCollider>().radius = 3f;
        o.AddComponent<spellRemoval>().zdroj = o.AddComponent<AudioSource>();
        return o;
    }

    static GameObject Chest(string name, Vector3 position, guiScript gui, GameObject goldPrefab)
    {
        var o = Obj(name, null, position, false);
        o.AddComponent<BoxCollider>();
        var c = o.AddComponent<chestSkript>();
        c.partikly = Obj("sparks", o.transform, active: false);
        c.meshRender = new[] { Add<MeshRenderer>("lid", o.transform), Add<MeshRenderer>("box", o.transform) };
        c.gold = goldPrefab;
        c.audios = o.AddComponent<AudioSource>();
        c.guisS = gui;
        return o;
    }
}
