/*
 * Holds one shared instance of each data service and hands them out through static read-only
 * properties, so callers write Repo.Work or Repo.AppConfig instead of creating services. The
 * static constructor builds every instance once, before the first use of any member, and each
 * property returns that same instance for the life of the process.
 */
using ZenleLin.Repository.Modules;
using ZenleLin.Models.Sync;
using MvvmCross.Platform;


namespace ZenleLin
{
    public static partial class Repo
    {
        private static AssetsService _asset;
        private static WorkService _work;
        private static AuditTrailService _audit;
        private static InventoryServices _inventory;
        private static IOutboxService    _outbox;
        private static SystemServices _system;
        private static RoundsService _rounds;
        private static SitesService _sites;
        private static LocationService _location;
        private static InspectionsService _inspections;
        private static UserService _userService;
        private static SecurityService _securityService;
        private static SafetyGroupsService _safeyGroupsService;
        private static AppConfigService _appConfigService;

        /// <summary>
        /// Runs once per process, on first access to Repo; if any construction or resolution here
        /// throws, the type fails to initialise and every later use of Repo throws a
        /// TypeInitializationException.
        /// </summary>
        static Repo()
        {
            _system = new SystemServices();
            // The outbox is the only service taken from the MvvmCross container instead of built
            // here, so an IOutboxService must be registered before Repo is first touched.
            _outbox = Mvx.Resolve<IOutboxService>();
            _inventory = new InventoryServices();
            _rounds = new RoundsService();
            _asset = new AssetsService();
            _work = new WorkService();

            _audit = new AuditTrailService();
            _sites = new SitesService();
            _location = new LocationService();
            _inspections = new InspectionsService();
            _userService = new UserService();
            _securityService = new SecurityService();
            _safeyGroupsService = new SafetyGroupsService();
            _appConfigService = new AppConfigService();
        }

        public static SystemServices System
        {
            get
            {
                return _system;
            }
        }

        public static WorkService Work
        {
            get
            {
                return _work;
            }
        }

        public static AuditTrailService AuditTrail
        {
            get
            {
                return _audit;
            }
        }



        public static AssetsService Asset
        {
            get
            {
                return _asset;
            }
        }

        public static InventoryServices Inventory
        {
            get
            {
                return _inventory;
            }
        }

        public static InspectionsService Inspections
        {
            get
            {
                return _inspections;
            }
        }

        public static RoundsService Rounds
        {
            get
            {
                return _rounds;
            }
        }

        public static SitesService Sites
        {
            get
            {
                return _sites;
            }
        }

        /// <summary>
        /// Typed as the interface, so the implementation is whatever the container had registered
        /// when Repo was initialised.
        /// </summary>
        public static IOutboxService Outbox
        {
            get
            {
                return _outbox;
            }
        }

        public static LocationService Location
        {
            get
            {
                return _location;
            }
        }

        public static UserService User
        {
            get { return _userService; }
        }

        public static SecurityService Security
        {
            get { return _securityService; }
        }

        public static SafetyGroupsService SafetyGroups
        {
            get { return _safeyGroupsService; }
        }
        /// <summary>
        /// Gives the same AppConfigService on every call; that service keeps no fields of its own
        /// and reads through Db.Connection each time.
        /// </summary>
        public static AppConfigService AppConfig
        {
            get { return _appConfigService; }
        }
      
    }
}
