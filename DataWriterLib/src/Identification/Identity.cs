using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DataWriter.DbLayer;

namespace DataWriterLib.Identification
{
    /// <summary>
    /// A person who gets badges, in a group of identities.
    /// </summary>
    public class Identity : DWObject<Identity>
    {
        public Identity()
            : base(null)
        {
            Active = true;
            Badges = new List<Badge>();
        }

        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Email { get; set; }
        public bool Active { get; set; }

        [NotMapped]
        public Image Photo { get; set; }

        /// <summary>The photo as PNG, as it is stored.</summary>
        public byte[] DbPhoto
        {
            get { return ImageBytes.ToBytes(Photo); }
            set { Photo = ImageBytes.FromBytes(value); }
        }

        public virtual IdentityGroup Group { get; set; }
        public virtual List<Badge> Badges { get; set; }

        /// <summary>The identity's values by name, as the fields of a badge record; the photo only when asked.</summary>
        public IDictionary<string, object> GetFields(bool withPhoto)
        {
            var fields = new Dictionary<string, object>
            {
                { "Firstname", Firstname },
                { "Lastname", Lastname },
                { "Email", Email },
                { "Group", Group != null ? Group.Name : null }
            };
            if (withPhoto)
                fields.Add("Photo", DbPhoto);
            return fields;
        }

        public override object Clone()
        {
            var copy = new Identity();
            Clone(copy);
            return copy;
        }

        public override void Clone(object copy)
        {
            var identity = (Identity)copy;
            identity.Firstname = Firstname;
            identity.Lastname = Lastname;
            identity.Email = Email;
            identity.Active = Active;
            identity.Photo = Photo;
            identity.Group = Group;
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", Firstname, Lastname).Trim();
        }
    }

    /// <summary>
    /// A named group of identities.
    /// </summary>
    public class IdentityGroup : DWObject<IdentityGroup>
    {
        public IdentityGroup()
            : base(null)
        {
            Identities = new List<Identity>();
        }

        public string Name { get; set; }

        public virtual List<Identity> Identities { get; set; }

        public override object Clone()
        {
            var copy = new IdentityGroup();
            Clone(copy);
            return copy;
        }

        public override void Clone(object copy)
        {
            ((IdentityGroup)copy).Name = Name;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A badge of an identity: its identifier, its state in the production cycle, and the record encoded for it.
    /// </summary>
    public class Badge : DWObject<Badge>
    {
        public Badge()
            : base(null)
        {
            Active = true;
            State = BadgeState.Default;
        }

        public string Identifiant { get; set; }
        public bool Active { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public BadgeState State { get; set; }

        [NotMapped]
        public Image Preview { get; set; }

        /// <summary>The card preview as PNG, as it is stored.</summary>
        public byte[] DbPreview
        {
            get { return ImageBytes.ToBytes(Preview); }
            set { Preview = ImageBytes.FromBytes(value); }
        }

        public virtual Identity Identity { get; set; }
        public virtual TaskRecord Record { get; set; }

        /// <summary>Saves the new state.</summary>
        public void ChangeState(BadgeState state)
        {
            State = state;
            DbLayer.SaveToDB();
        }

        public override object Clone()
        {
            var copy = new Badge();
            Clone(copy);
            return copy;
        }

        public override void Clone(object copy)
        {
            var badge = (Badge)copy;
            badge.Identifiant = Identifiant;
            badge.Active = Active;
            badge.ExpirationDate = ExpirationDate;
            badge.State = State;
            badge.Identity = Identity;
        }

        public override string ToString()
        {
            return Identifiant;
        }
    }

    internal static class ImageBytes
    {
        public static byte[] ToBytes(Image image)
        {
            if (image == null)
                return new byte[0];
            using (var ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        public static Image FromBytes(byte[] data)
        {
            if (data == null || data.Length == 0)
                return null;
            return Image.FromStream(new MemoryStream(data));
        }
    }
}
