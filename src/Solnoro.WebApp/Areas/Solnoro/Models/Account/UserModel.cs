/*
 * Maps user profiles to the solnoro_User table through an Entity Framework context on the
 * ApplicationServices connection, and looks up one profile by user name or by Guid.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Account
{
    public class UserContext : DbContext
    {
        public UserContext() 
            : base("ApplicationServices")
        {

        }
        public DbSet<UserModel> UserProfiles { get; set; }
        /// <summary>
        /// SingleOrDefault returns null when nothing matches and throws when two profiles share the
        /// name.
        /// </summary>
        public UserModel Get(string username)
        {
            return UserProfiles.SingleOrDefault(u => u.UserName == username);
        }
        public UserModel Get(Guid id)
        {
            return UserProfiles.SingleOrDefault(u => u.ID == id);
        }
    }

    [Table("solnoro_User")]
    public class UserModel
    {
        /// <summary>
        /// UserID is the database-generated key, while ID is a separate Guid that Get(Guid)
        /// searches on.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int UserID { get; set; }
        public Guid ID { get; set; }
        public string UserName { get; set; }

        public virtual string FirstName { get; set; }
        public virtual string LastName { get; set; }
        public virtual string CreatedBy { get; set; }
        public virtual DateTime CreatedOn { get; set; }
        public virtual string UpdatedBy { get; set; }
        public virtual DateTime UpdatedOn { get; set; }

        public virtual string FullName
        {
            // string.Format writes a null name as empty, so a null LastName gives "Ann " with a
            // trailing space.
            get { return string.Format("{0} {1}", FirstName, LastName); }
        }

        public virtual Guid? AvatarID { get; set; }
    }
}
