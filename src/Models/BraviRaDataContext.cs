/*
 * LINQ to SQL data context and its attribute-mapped entity classes. The static fields resolve the
 * connection string and its ADO.NET provider factory once per AppDomain. Every new context gets a
 * fresh connection from that factory, plus the shared mapping source. Each table property gives a
 * queryable Table for one entity class. The Association properties let code move from an entity to
 * its related rows, which are loaded through the context that read it.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Reflection;

namespace BraviRa.Models
{
    /// <summary>
    /// LINQ to SQL 数据上下文。连接由 web.config 中 BraviRaConnectionString 所指的 ADO.NET 提供程序创建。
    /// </summary>
    public class BraviRaDataContext : DataContext
    {
        private const string ConnectionStringName = "BraviRaConnectionString";

        /// <summary>
        /// One mapping source is shared by every context, so the model built from the attributes
        /// below is reused rather than rebuilt per instance.
        /// </summary>
        private static readonly MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// Static fields initialize in textual order, so settings is ready before factory reads it.
        /// A missing connection string entry makes settings null, and the first use of this class
        /// then throws TypeInitializationException.
        /// </summary>
        private static readonly ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[ConnectionStringName];

        /// <summary>
        /// Throws, again wrapped in TypeInitializationException, when no provider is registered
        /// under the configured providerName.
        /// </summary>
        private static readonly DbProviderFactory factory = DbProviderFactories.GetFactory(settings.ProviderName);

        /// <summary>
        /// Each context gets its own unopened connection. DataContext opens it for each query or
        /// SubmitChanges and closes it afterwards.
        /// </summary>
        public BraviRaDataContext() : base(CreateConnection(), mappingSource) { }

        /// <summary>
        /// 根据连接字符串设置中的 providerName，通过 DbProviderFactories 创建连接
        /// </summary>
        private static DbConnection CreateConnection()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            return connection;
        }

        /// <summary>
        /// Queries built from these tables run only when enumerated. Entities they return are
        /// tracked by this context, so changes made to them are written by SubmitChanges.
        /// </summary>
        public Table<Admin> Admins { get { return GetTable<Admin>(); } }
        public Table<BugReport> BugReports { get { return GetTable<BugReport>(); } }
        public Table<Booking> Bookings { get { return GetTable<Booking>(); } }
        public Table<Booking_ItemInfo> Booking_ItemInfos { get { return GetTable<Booking_ItemInfo>(); } }
        public Table<Category> Categories { get { return GetTable<Category>(); } }
        public Table<College> Colleges { get { return GetTable<College>(); } }
        public Table<Dormitory> Dormitories { get { return GetTable<Dormitory>(); } }
        public Table<Item> Items { get { return GetTable<Item>(); } }
        public Table<ItemInfo> ItemInfos { get { return GetTable<ItemInfo>(); } }
        public Table<Order> Orders { get { return GetTable<Order>(); } }
        public Table<SysInfo> SysInfos { get { return GetTable<SysInfo>(); } }
        public Table<User> Users { get { return GetTable<User>(); } }

        /// <summary>
        /// 随机排序用
        /// </summary>
        [Function(Name = "NEWID", IsComposable = true)]
        public Guid NEWID()
        {
            // Inside a query such as OrderBy(i => db.NEWID()), IsComposable lets LINQ to SQL turn
            // the call into the database's NEWID(), a fresh random GUID per row, which gives a
            // random order. Called outside a query, ExecuteMethodCall runs it on the server and
            // its return value is cast to Guid.
            return (Guid)ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod()).ReturnValue;
        }
    }

    // 时间列的精度随数据库而定，所以不参与并发检查。

    [Table(Name = "Admin")]
    public class Admin
    {
        /// <summary>
        /// The database assigns the key, and SubmitChanges reads it back into the object after an
        /// insert. Every entity class below is keyed the same way.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int AdminID { get; set; }
        /// <summary>
        /// With no version column, an UPDATE checks the old values of all columns not marked Never.
        /// A row changed meanwhile therefore makes SubmitChanges throw ChangeConflictException.
        /// </summary>
        [Column] public string AdminName { get; set; }
        [Column] public string AdminPassword { get; set; }
        [Column] public int AdminLevel { get; set; }
        [Column] public string LastIP { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime? LastTime { get; set; }
    }

    [Table(Name = "BugReport")]
    public class BugReport
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int id { get; set; }
        [Column] public string BugContent { get; set; }
        [Column] public bool IsChecked { get; set; }
        [Column] public bool IsSolved { get; set; }
        /// <summary>
        /// Not nullable, so a NULL read from this column makes materialization throw; the DateTime?
        /// columns elsewhere accept NULL.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime LastUpdateTime { get; set; }
    }

    [Table(Name = "Booking")]
    public class Booking
    {
        /// <summary>
        /// Reading User runs a query for the row whose UserID matches, through the context that
        /// loaded this Booking, unless that row is already loaded.
        /// </summary>
        private EntityRef<User> _User;

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int UserID { get; set; }
        /// <summary>
        /// Holds a BookingStatusEnum value cast to int. BookingHandler filters and sets it as a raw
        /// int.
        /// </summary>
        [Column] public int Status { get; set; }
        /// <summary>
        /// Sort key for the booking lists, newest first.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime Addtime { get; set; }
        /// <summary>
        /// HandleTheBooking stamps this with local time. ExpireBookings compares it to its
        /// deadline, and a NULL never passes that comparison.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime? CheckedTime { get; set; }
        [Column] public string Remarks { get; set; }

        [Association(Storage = "_User", ThisKey = "UserID", OtherKey = "UserID", IsForeignKey = true)]
        public User User { get { return _User.Entity; } set { _User.Entity = value; } }
    }

    [Table(Name = "Booking_ItemInfo")]
    public class Booking_ItemInfo
    {
        private EntityRef<Booking> _Booking;

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>
        /// A booking's lines are all link rows carrying its ID here. GetBookingDetailIteminfoList
        /// collects them by this column.
        /// </summary>
        [Column] public int BookingID { get; set; }
        [Column] public int ItemInfoID { get; set; }
        [Column] public int Quantity { get; set; }

        /// <summary>
        /// OtherKey is Booking.ID, because Booking's key is named ID rather than BookingID.
        /// </summary>
        [Association(Storage = "_Booking", ThisKey = "BookingID", OtherKey = "ID", IsForeignKey = true)]
        public Booking Booking { get { return _Booking.Entity; } set { _Booking.Entity = value; } }
    }

    [Table(Name = "Category")]
    public class Category
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int CategoryID { get; set; }
        [Column] public string CategoryName { get; set; }
        [Column] public int ParentID { get; set; }
        [Column] public int? OrderIndex { get; set; }
    }

    [Table(Name = "College")]
    public class College
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string CollegeName { get; set; }
    }

    [Table(Name = "Dormitory")]
    public class Dormitory
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string DormName { get; set; }
    }

    [Table(Name = "Item")]
    public class Item
    {
        private EntityRef<ItemInfo> _ItemInfo;
        private EntityRef<User> _User;
        private EntityRef<Order> _Order;

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ItemID { get; set; }
        [Column] public int ItemInfoID { get; set; }
        [Column] public int UserID { get; set; }
        /// <summary>
        /// Nullable: an item with no order holds NULL here. Its Order is then null, and it appears
        /// in no Order's Items.
        /// </summary>
        [Column] public int? OrderID { get; set; }
        [Column] public int Status { get; set; }
        [Column] public decimal Price { get; set; }
        [Column] public decimal CostPrice { get; set; }
        [Column] public bool IsSecond { get; set; }
        [Column] public string Remarks { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime AddTime { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime? ProcessDate { get; set; }

        [Association(Storage = "_ItemInfo", ThisKey = "ItemInfoID", OtherKey = "ItemInfoID", IsForeignKey = true)]
        public ItemInfo ItemInfo { get { return _ItemInfo.Entity; } set { _ItemInfo.Entity = value; } }

        [Association(Storage = "_User", ThisKey = "UserID", OtherKey = "UserID", IsForeignKey = true)]
        public User User { get { return _User.Entity; } set { _User.Entity = value; } }

        [Association(Storage = "_Order", ThisKey = "OrderID", OtherKey = "OrderID", IsForeignKey = true)]
        public Order Order { get { return _Order.Entity; } set { _Order.Entity = value; } }
    }

    [Table(Name = "ItemInfo")]
    public class ItemInfo
    {
        private EntityRef<Category> _Category;
        /// <summary>
        /// The sets are created with the object, so Items and Booking_ItemInfos are never null on a
        /// new ItemInfo.
        /// </summary>
        private EntitySet<Item> _Items = new EntitySet<Item>();
        private EntitySet<Booking_ItemInfo> _Booking_ItemInfos = new EntitySet<Booking_ItemInfo>();

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ItemInfoID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public int CategoryID { get; set; }
        [Column] public int Type { get; set; }
        [Column] public string ISBN { get; set; }
        [Column] public string Author { get; set; }
        [Column] public string Publisher { get; set; }
        [Column] public string Version { get; set; }
        [Column] public decimal OriginalPrice { get; set; }
        [Column] public decimal FirstPrice { get; set; }
        [Column] public decimal SecondPrice { get; set; }
        [Column] public bool IsRecommanded { get; set; }
        [Column] public int? VoteScore { get; set; }
        [Column] public string ImageURL { get; set; }
        [Column] public string Remarks { get; set; }

        [Association(Storage = "_Category", ThisKey = "CategoryID", OtherKey = "CategoryID", IsForeignKey = true)]
        public Category Category { get { return _Category.Entity; } set { _Category.Entity = value; } }

        /// <summary>
        /// One-to-many from the parent side: the Items whose ItemInfoID equals this one, loaded on
        /// first access.
        /// </summary>
        [Association(Storage = "_Items", ThisKey = "ItemInfoID", OtherKey = "ItemInfoID")]
        public EntitySet<Item> Items { get { return _Items; } set { _Items.Assign(value); } }

        [Association(Storage = "_Booking_ItemInfos", ThisKey = "ItemInfoID", OtherKey = "ItemInfoID")]
        public EntitySet<Booking_ItemInfo> Booking_ItemInfos { get { return _Booking_ItemInfos; } set { _Booking_ItemInfos.Assign(value); } }
    }

    /// <summary>
    /// Order is a reserved word in SQL. LINQ to SQL puts table names in brackets in the SQL it
    /// writes, so the name can stand as it is.
    /// </summary>
    [Table(Name = "Order")]
    public class Order
    {
        private EntitySet<Item> _Items = new EntitySet<Item>();

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int OrderID { get; set; }
        [Column] public int UserID { get; set; }
        [Column] public int Status { get; set; }
        /// <summary>
        /// GetOrdersByUserID sorts by this, newest first.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime OrderDate { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime? ProcessDate { get; set; }

        [Association(Storage = "_Items", ThisKey = "OrderID", OtherKey = "OrderID")]
        public EntitySet<Item> Items { get { return _Items; } set { _Items.Assign(value); } }
    }

    [Table(Name = "SysInfo")]
    public class SysInfo
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string SiteName { get; set; }
        [Column] public string SiteDescription { get; set; }
        [Column] public decimal DefaultFirstPriceRate { get; set; }
        [Column] public decimal DefaultSecondPriceRate { get; set; }
        [Column] public decimal DefaultPaidBackPriceRate { get; set; }
        [Column] public int AnonymousUserID { get; set; }
    }

    [Table(Name = "User")]
    public class User
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int UserID { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public string AccountName { get; set; }
        [Column] public string AccountPassword { get; set; }
        [Column] public string StudentsNo { get; set; }
        [Column] public string OriginalID { get; set; }
        [Column] public string Phone { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string Contact { get; set; }
        [Column] public string ImageUrl { get; set; }
        [Column] public string Remarks { get; set; }
        /// <summary>
        /// These are plain nullable IDs with no Association, so no College or Dormitory object is
        /// loaded from them.
        /// </summary>
        [Column] public int? CollegeID { get; set; }
        [Column] public int? DormID { get; set; }
        [Column] public int? RoomNum { get; set; }
        [Column] public bool? IsInfoOpen { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime? Birthday { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime RegisterDate { get; set; }
    }
}
