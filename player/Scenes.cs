/*
 * Builds every level's objects in code when the engine loads a level by name. Register maps names
 * to builders, and Engine.Load runs the matching one after clearing the previous scene. The splash
 * and menu builders place buttons, their highlighted children and script fields. Mission first
 * makes shared prefabs into static fields, then the camera's HUD anchors, gunners, bot, enemies,
 * pickups and the level's goal objects. Small helpers create the objects, and each child is placed
 * by an x-z offset from its parent's position at the moment it is made.
 */
using UnityEngine;

/// <summary>
/// The game's scenes, built in code with what Unity's scene files held: the objects, tags,
/// children and field values that the scripts look up. Textures and prefabs are blank
/// placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each builder runs on every load, so a level reached again is rebuilt from scratch; a name
    /// missing here makes Engine.Load log that the scene is not there.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["SplashScreen"] = SplashScene;
        Engine.Scenes["Menu"] = MenuScene;
        Engine.Scenes["Loading"] = LoadingScene;
        // The three missions share one builder; the lambda fixes the Level number that picks the
        // goal objects at the end of Mission.
        Engine.Scenes["LDefenseaPoint"] = () => Mission(1);
        Engine.Scenes["LSaveCivil"] = () => Mission(2);
        Engine.Scenes["LCity"] = () => Mission(3);
    }

    static void SplashScene()
    {
        GameObject Splash = Make("SplashScreen", null, null, 0, 0);
        Splash.AddComponent<SplashScreen>().C = Blank("SplashBlank");
        Splash.AddComponent<ButtonScreen>();
    }

    static void MenuScene()
    {
        Make("Prefences1", null, null, 0, 0).AddComponent<Prefences>().A = Blank("Overlay");
        Make("Cursor", null, null, 0, 0).AddComponent<Cursor>().mouseTexture = Blank("Cursor");
        Click Site = Make("Website", null, null, 0, 0).AddComponent<Click>();
        Site.Image1Na = "website1.jpg";
        Site.Image2A = "website2.jpg";
        Make("Play", null, null, 0, 0).AddComponent<ExitofGame1>();
        foreach (string Name in new[] { "NewGame", "Options", "Records" })
            MenuButton(Name, "MenuList1");
        // Six buttons are named "Exit" under different tags; Program's hover command takes the
        // first active object with a name in creation order, so this one wins while it is active.
        MenuButton("Exit", "MenuList1").gameObject.AddComponent<ExitofGame>();
        // The player buttons must exist before the mission buttons below, which all receive this
        // same array object, not copies.
        GameObject[] Players = { MenuButton("1Player", "Players").gameObject, MenuButton("2Player", "Players").gameObject };
        foreach (string Name in new[] { "DefendPoint", "Salvationcivil", "SearchDocuments" })
            MenuButton(Name, "NewGame").NewMenu = Players;
        MenuButton("Exit", "NewGame");
        foreach (string Name in new[] { "Resolution", "Speed", "Exit" })
            MenuButton(Name, "Options");
        // Resolution entries get ButtonScreen rather than Button, so they have no NewMenu field
        // set.
        foreach (string Name in new[] { "800x600", "1024x768", "1280x768", "1280x1024", "1366x768", "1960x1024" })
            Look(Name, "Resolution").AddComponent<ButtonScreen>();
        MenuButton("Exit", "Resolution");
        // Ch0 to Ch9 are children at SpeedOfRotation's own position; Chisla index J matches the
        // digit in each name.
        SpeedOfRotation Speed = Make("SpeedOfRotation", "Speed", null, 0, 0).AddComponent<SpeedOfRotation>();
        Speed.Chisla = new GameObject[10];
        for (int J = 0; J < 10; J++)
            Speed.Chisla[J] = Make("Ch" + J, "Speed", Speed.gameObject, 0, 0);
        foreach (int N in new[] { 1, -1 })
        {
            GameObject Arrow = Look(N > 0 ? "Plus" : "Minus", "Speed");
            SpeedofRot Step = Arrow.AddComponent<SpeedofRot>();
            Step.N = N;
            Step.B1 = Speed.transform;
            // Find depends on Look having made the child named Name + "1" ("Plus1", "Minus1"), so
            // the two names must keep matching.
            Step.Replace = Arrow.transform.Find(Arrow.name + "1").gameObject;
        }
        MenuButton("Exit", "Speed");
        // Six rows one unit apart along -z: J = 2 gives "Place3" at z = -2. The look command
        // prints each TextMesh's text beside its object.
        Records Table = Make("RecordsTable", "Records", null, 0, 0).AddComponent<Records>();
        Table.Text = new GameObject[6];
        for (int J = 0; J < 6; J++)
        {
            Table.Text[J] = Make("Place" + (J + 1), "Records", Table.gameObject, 0, -J);
            Table.Text[J].AddComponent<TextMesh>();
        }
        MenuButton("Exit", "Records");
    }

    static void LoadingScene()
    {
        Make("Loading", null, null, 0, 0).AddComponent<Loading>();
    }

    /// <summary>
    /// Set at the top of each Mission call and read by Shot, Enemy, Gunner and Bot, so they must be
    /// assigned before those helpers run; each load replaces them with fresh prefabs.
    /// </summary>
    static GameObject Footprint, Flash, Ricochet, Blood;
    static Rigidbody Shell, RifleBullet, ShotgunBullet, Rocket;

    /// <summary>
    /// A mission: Level 1 defends the Radio, 2 evacuates civilians to a truck, 3 collects pages.
    /// Gunner 1 stands at the origin facing +z, ammo and pages a few steps away, zombies within
    /// reach, the trucks more than 10 units from the civilians.
    /// </summary>
    static void Mission(int Level)
    {
        Footprint = Engine.Prefab("Footprint");
        Flash = Engine.Prefab("Flash");
        Ricochet = Engine.Prefab("Ricochet");
        Blood = Engine.Prefab("Blood");
        // The shell and rocket prefabs are held as their Rigidbody, the type the weapon fields
        // take.
        Shell = Engine.Prefab("Shell").AddComponent<Rigidbody>();
        RifleBullet = Shot("RifleBullet", 10);
        ShotgunBullet = Shot("ShotgunBullet", 30);
        Rocket = Engine.Prefab("Rocket").AddComponent<Rigidbody>();
        // A trigger collider, so physics reports the rocket's contacts as OnTriggerEnter, never
        // OnCollisionEnter.
        Collider Blast = Rocket.gameObject.AddComponent<Collider>();
        Blast.isTrigger = true;
        Blast.radius = 0.2f;
        RPG Warhead = Rocket.gameObject.AddComponent<RPG>();
        // Equal to the Health given to a plain zombie below; the Nemesis gets 300.
        Warhead.Damage = 100;
        Warhead.ReplaceUnit = Engine.Prefab("ZombiTorn").transform;
        GameObject Corpse = Engine.Prefab("ZombiCorpse");
        Corpse.tag = "ZombiDead";
        GameObject Dying = Engine.Prefab("ZombiDying");
        ZombiDead Fall = Dying.AddComponent<ZombiDead>();
        Fall.ReplaceZombi = Corpse;
        Fall.time = 3;
        // Both enemy kinds take the same Dying prefab as their Replacement.
        GameObject Zombi = Enemy("Zombi", 100, Dying), Nemesis = Enemy("Nemesis", 300, Dying);

        // The camera stands at (0, 0, -10); anchors below are offsets from it, so HousrPos1 at
        // (-2, 2) lands at world (-2, 0, -8).
        GameObject Camera = Make("MainCamera", "MainCamera", null, 0, -10);
        AllPages Pages = Camera.AddComponent<AllPages>();
        Pages.Pages = new GameObject[0];
        Pages.Civil = new GameObject[0];
        Pages.BadScreen = Make("BadScreen", null, Camera, 0, 0);
        Pages.WinScreen = Make("WinScreen", null, Camera, 0, 0);
        Pages.PauseScreen = Make("PauseScreen", null, Camera, 0, 0);
        Pages.Tochka1 = Make("Tochka1", null, Camera, 0, 0);
        Pages.Tochka2 = Make("Tochka2", null, Camera, 0, 0);
        Time1 Clock = Camera.AddComponent<Time1>();
        Clock.Chislo6 = Make("Results", null, Camera, 0, 0);
        Clock.Mission = Make("Briefing", null, Camera, 0, 0).transform;
        // Five clock anchors one unit apart in x on the row z = 2, then rows for StatPos (z = 1),
        // PointPos (z = 0) and RangPos (z = -1).
        Clock.HousrPos1 = Spot("HousrPos1", Camera, -2, 2);
        Clock.MinutePos2 = Spot("MinutePos2", Camera, -1, 2);
        Clock.MinutePos1 = Spot("MinutePos1", Camera, 0, 2);
        Clock.SecondPos2 = Spot("SecondPos2", Camera, 1, 2);
        Clock.SecondPos1 = Spot("SecondPos1", Camera, 2, 2);
        Clock.StatPos3 = Spot("StatPos3", Camera, 0, 1);
        Clock.StatPos2 = Spot("StatPos2", Camera, 1, 1);
        Clock.StatPos1 = Spot("StatPos1", Camera, 2, 1);
        Clock.StatPos2.gameObject.AddComponent<AudioSource>();
        Clock.StatPos1.gameObject.AddComponent<AudioSource>();
        Clock.PointPos3 = Spot("PointPos3", Camera, 0, 0);
        Clock.PointPos2 = Spot("PointPos2", Camera, 1, 0);
        Clock.PointPos1 = Spot("PointPos1", Camera, 2, 0);
        Clock.RangPos = Spot("RangPos", Camera, 1, -1);

        // Gunner 1 counts the zombies placed for the result screen.
        Transform WayBot = Gunner("Gunner 1", 0, Level == 1 ? 3 : 2).transform.Find("WayBot");
        // Gunner 2 stands at x = -3 with a count of 0; only Gunner 1's WayBot child places and
        // routes the bot.
        Gunner("Gunner 2", -3, 0);
        Bot(WayBot);
        // These two copies, plus the Radio in Level 1, are the "Zombi"-tagged objects this builder
        // puts in the scene, giving the 3 or 2 passed to Gunner 1; Retag skips prefabs, so the
        // Zombi and Nemesis prefabs are not in the tag lists.
        Object.Instantiate(Zombi, new Vector3(3, 0, -3), Quaternion.identity);
        Object.Instantiate(Zombi, new Vector3(8, 0, 12), Quaternion.identity);
        RespZombi Spawner = Make("RespZombi", null, null, 2, -22).AddComponent<RespZombi>();
        Spawner.ReplaceZombi = Zombi;
        Spawner.ReplaceNemesis = Nemesis;
        GameObject Zone = Make("SpawnZone", null, null, -12, 6);
        Collider Near = Zone.AddComponent<Collider>();
        Near.isTrigger = true;
        Near.radius = 3;
        SpawnZone Sleeper = Zone.AddComponent<SpawnZone>();
        Sleeper.Enemy = Zombi.transform;
        // These strings match the names of the children that Enemy gives every zombie: the step
        // sound and the strike spot.
        Sleeper.Child1 = "Shagi";
        Sleeper.Child2 = "Fight";
        Box("RifleAmmo", 1, 0, 4);
        Box("ShotgunAmmo", 2, -6, 4);
        Box("Grenades", 3, -6, 8);
        Box("FirstAid", 7, 6, 4);

        if (Level == 1)
        {
            // Tagged as a zombie so that the gunners' bullets reach it.
            GameObject Radio = Make("Radio", "Zombi", null, 20, 20);
            // No rigidbody on the Radio: physics pairs its collider only with objects that have
            // one, such as bullets and walkers.
            Radio.AddComponent<Collider>().radius = 1;
            Radio.AddComponent<PlayerHealth>();
        }
        if (Level == 2)
        {
            for (int J = 0; J < 3; J++)
            {
                // x = J*1.5 - 1.5 and z = -3 - J%2 put the three civilians at (-1.5, -3), (0, -4)
                // and (1.5, -3).
                GameObject Man = Body(Make("Civil", "Civil", null, J * 1.5f - 1.5f, -3 - J % 2));
                Civil Walker = Man.AddComponent<Civil>();
                Walker.ShagiSnow = Make("ShagiSnow", null, Man, 0, 0);
                Walker.Trails = Footprint;
                Walker.TrailsRespawn = Spot("TrailsRespawn", Man, 0, -0.2f);
                Man.AddComponent<PlayerHealth>();
            }
            Make("Truck", "Gruzoviki", null, -6, 30);
            Make("Truck", "Gruzoviki", null, 6, 30);
            Make("Trucks", null, null, 0, 0).AddComponent<Gruzoviki>();
        }
        if (Level == 3)
            for (int J = 0; J < 10; J++)
            {
                // Ten pages on x = 0, three units apart from z = 7 to z = 34: J = 4 gives Page4 at
                // z = 19. Their trigger colliders keep the default radius 0.5.
                GameObject Sheet = Make("Page" + J, "Page", null, 0, 7 + 3 * J);
                Sheet.AddComponent<MeshRenderer>();
                Sheet.AddComponent<AudioSource>();
                Sheet.AddComponent<Collider>().isTrigger = true;
                Sheet.AddComponent<Page>();
            }
    }

    static GameObject Gunner(string Name, float X, int Zombies)
    {
        // Children are built while G is still at the origin; G moves to (X, 0, 0) only at the end.
        GameObject G = Body(Make(Name, "Player", null, 0, 0));
        MovePlayer Move = G.AddComponent<MovePlayer>();
        Fire Arms = G.AddComponent<Fire>();
        G.AddComponent<PlayerHealth>();
        FriendAttack Count = G.AddComponent<FriendAttack>();
        // Disabled, so frames never send it Start, Update or OnGUI, though SendAll still delivers
        // trigger and collision messages to it.
        Count.enabled = false;
        Count.N1 = Zombies;
        Arms.Avtomat = Sounding("Avtomat", G);
        Arms.AvtomatFonar = Make("AvtomatFonar", null, G, 0.3f, 0.6f);
        Arms.AvtomatLight = Make("AvtomatLight", null, G, 0.3f, 0.7f);
        Arms.Vinchester = Sounding("Vinchester", G);
        Arms.VinchesterFonar = Make("VinchesterFonar", null, G, 0.3f, 0.6f);
        Arms.VinchesterLight = Make("VinchesterLight", null, G, 0.3f, 0.7f);
        Arms.RPG7 = Sounding("RPG7", G);
        // One Muzzle transform serves all five bullet spawn fields, and one ShellOut serves both
        // shell fields.
        Arms.BulletRespawnAvt = Arms.BulletRespawnAvt1 = Arms.BulletRespawnDr = Arms.BulletRespawnRpg = Arms.BulletRespawnRpg7 = Spot("Muzzle", G, 0.3f, 1);
        Arms.GilzaRespAvt = Arms.GilzaRespDr = Spot("ShellOut", G, 0.5f, 0.3f);
        Arms.Gilza = Shell;
        Arms.BulletAvt = RifleBullet;
        Arms.BulletVinchester = ShotgunBullet;
        Arms.Grenade = Rocket;
        Arms.FireAvt = Arms.FireDr = Arms.FireRPG = Flash;
        Move.Rotation = 0;
        Move.Trails = Footprint.transform;
        Move.TrailsRespawn = Spot("TrailsRespawn", G, 0, -0.2f);
        Move.SoundShag = Sounding("SoundShag", G).transform;
        Move.SoundDihanie = Spot("SoundDihanie", G, 0, 0);
        Make("WayCivil", null, G, 0, -2);
        // Mission reaches this child through Transform.Find("WayBot"), so the name must stay as it
        // is.
        Make("WayBot", null, G, 2, 0);
        WeaponsChange Hud = Make("Hud", null, G, 0, 0).AddComponent<WeaponsChange>();
        Hud.Player = G;
        Hud.PlayerIcon = Blank("PlayerIcon");
        Hud.AK74 = Blank("AK74");
        Hud.Vinchester = Blank("Vinchester");
        Hud.RPG7 = Blank("RPG7");
        Hud.Ust = Blank("Stamina");
        Hud.myFont = new Font();
        G.transform.position = new Vector3(X, 0, 0);
        return G;
    }

    static void Bot(Transform WayBot)
    {
        // The same Body set as a gunner, but its FriendAttack stays enabled and FriendWeapon takes
        // the place of Fire and MovePlayer.
        GameObject B = Body(Make("Gunner Bot", "Player", null, 0, 0));
        B.AddComponent<PlayerHealth>();
        B.AddComponent<FriendAttack>();
        FriendWeapon Arms = B.AddComponent<FriendWeapon>();
        Arms.Avtomat = Sounding("Avtomat", B).transform;
        Arms.Vinchester = Sounding("Vinchester", B).transform;
        Arms.AvtResp1 = Arms.AvtResp2 = Arms.VinchesterResp = Spot("Muzzle", B, 0.3f, 1);
        Arms.Fonar1 = Make("Fonar1", null, B, 0.3f, 0.6f);
        Arms.Fonar2 = Make("Fonar2", null, B, 0.3f, 0.6f);
        Arms.BulletAvt = RifleBullet;
        Arms.BulletDr = ShotgunBullet;
        Arms.FireAvt = Arms.FireDr = Flash;
        Waypoints Way = B.AddComponent<Waypoints>();
        Way.Waypoint = WayBot.gameObject;
        Way.Tracing = Footprint;
        Way.Tracingresp = Spot("TraceRespawn", B, 0, -0.2f);
        Way.SoundShag = Sounding("SoundShag", B);
        BotInterface Hud = Make("Hud", null, B, 0, 0).AddComponent<BotInterface>();
        Hud.Player = B;
        Hud.PlayerIcon = Blank("BotIcon");
        Hud.AK74 = Blank("AK74");
        Hud.Vinchester = Blank("Vinchester");
        // Gunner 1 stands at the origin, so the bot starts at (2, 0, 0), on its own Waypoint.
        B.transform.position = WayBot.position;
    }

    /// <summary>
    /// A zombie prefab, or the Nemesis: it chases, strikes, and leaves a dying body.
    /// </summary>
    static GameObject Enemy(string Name, int Health, GameObject Dying)
    {
        // Instantiate copies this prefab's components and public fields, remapping references
        // inside the hierarchy, so each copy's ZoneofAttack, Fight and Shagi point at its own
        // children while Trails stays the shared Footprint prefab.
        GameObject E = Body(Engine.Prefab(Name));
        E.tag = "Zombi";
        Transform Zone = Spot("ZoneofAttack", E, 0, 0.8f), Fight = Spot("Fight", E, 0, 0.5f);
        GameObject Steps = Sounding("Shagi", E);
        // Only the exact name "Nemesis" gets NemesisAttack; any other name gets ZombiAttack with
        // the same four fields.
        if (Name == "Nemesis")
        {
            NemesisAttack Attack = E.AddComponent<NemesisAttack>();
            Attack.ZoneofAttack = Zone;
            Attack.Fight = Fight;
            Attack.Shagi = Steps;
            Attack.Trails = Footprint.transform;
        }
        else
        {
            ZombiAttack Attack = E.AddComponent<ZombiAttack>();
            Attack.ZoneofAttack = Zone;
            Attack.Fight = Fight;
            Attack.Shagi = Steps;
            Attack.Trails = Footprint.transform;
        }
        PlayerHealth Life = E.AddComponent<PlayerHealth>();
        Life.Health = Health;
        Life.Replacement = Dying;
        return E;
    }

    static Rigidbody Shot(string Name, int Damage)
    {
        GameObject O = Engine.Prefab(Name);
        // A small non-trigger collider: against another non-trigger collider the bullet gets
        // OnCollisionEnter, against a trigger OnTriggerEnter.
        O.AddComponent<Collider>().radius = 0.1f;
        Bullet Hit = O.AddComponent<Bullet>();
        Hit.Damage = Damage;
        Hit.Replacement1 = Ricochet;
        Hit.Replacement2 = Blood;
        return O.AddComponent<Rigidbody>();
    }

    static void Box(string Name, int Type, float X, float Z)
    {
        GameObject O = Make(Name, null, null, X, Z);
        O.AddComponent<Collider>().isTrigger = true;
        O.AddComponent<MeshRenderer>();
        O.AddComponent<AudioSource>();
        O.AddComponent<Ammo>().TypeOfAmmo = Type;
    }

    /// <summary>
    /// What walks: a rigidbody, a collider and animations.
    /// </summary>
    static GameObject Body(GameObject O)
    {
        // Rigidbody moves the object by its velocity and lets physics pair its collider; the
        // collider keeps the default radius 0.5.
        O.AddComponent<Rigidbody>();
        O.AddComponent<Collider>();
        O.AddComponent<Animation>();
        return O;
    }

    static GameObject Sounding(string Name, GameObject Parent)
    {
        // Every sound object sits at (0.3, 0.5) from its parent, so several on one gunner share
        // that spot.
        GameObject O = Make(Name, null, Parent, 0.3f, 0.5f);
        O.AddComponent<AudioSource>();
        return O;
    }

    static Transform Spot(string Name, GameObject Parent, float X, float Z)
    {
        return Make(Name, null, Parent, X, Z).transform;
    }

    static Texture2D Blank(string Name)
    {
        // The engine lists a drawn texture by its name, so the name is how a drawn image shows up
        // in the wait command's gui lines.
        Texture2D Image = new Texture2D(32, 32);
        Image.name = Name;
        return Image;
    }

    /// <summary>
    /// A new object at x, z from its parent, or from the origin; under a prefab it is part of it.
    /// </summary>
    static GameObject Make(string Name, string Tag, GameObject Parent, float X, float Z)
    {
        GameObject O = new GameObject(Name);
        if (Tag != null)
            O.tag = Tag;
        if (Parent != null)
            O.transform.parent = Parent.transform;
        // The parent's world position now, plus (X, 0, Z); y is therefore the parent's y, or 0
        // with no parent.
        O.transform.position = (Parent == null ? new Vector3(0, 0, 0) : Parent.transform.position) + new Vector3(X, 0, Z);
        return O;
    }

    /// <summary>
    /// A menu button's look: a mesh, and a child named after it plus "1", its highlighted look.
    /// </summary>
    static GameObject Look(string Name, string Tag)
    {
        GameObject O = Make(Name, Tag, null, 0, 0);
        O.AddComponent<MeshRenderer>();
        // The highlighted child shares the tag of the button it belongs to.
        Make(Name + "1", Tag, O, 0, 0);
        return O;
    }

    static Button MenuButton(string Name, string Tag)
    {
        Button B = Look(Name, Tag).AddComponent<Button>();
        // Starts empty so no button is left with a null array; the NewGame mission buttons
        // overwrite it with the player buttons.
        B.NewMenu = new GameObject[0];
        return B;
    }
}
