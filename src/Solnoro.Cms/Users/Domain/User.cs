using System;
using System.Collections.Generic;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Media.Images;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Users.Domain
{
    public class User : Entity
    {
        public User()
        {
            Labels = new List<Label>();
            CreatedOn = DateTime.Now;
        }

        public string UserName { get; set; }

        private string _email;

        /// <summary>
        /// Gets or sets the user's e-mail address; users sign in with it, so it is the user name when none is set.
        /// </summary>
        public string Email
        {
            get { return _email ?? UserName; }
            set { _email = value; }
        }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string FullName
        {
            get { return string.Format("{0} {1}", FirstName, LastName); }
        }

        /// <summary>
        /// Gets or sets the user's roles, separated by commas.
        /// </summary>
        public string Roles { get; set; }

        public bool Locked { get; set; }

        public DateTime CreatedOn { get; set; }

        public ImageItem Avatar { get; set; }

        public IList<Label> Labels { get; set; }
    }
}
