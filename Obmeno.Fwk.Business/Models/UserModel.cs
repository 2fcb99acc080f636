using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Represents a user model.
    /// </summary>
    public class UserModel : BusinessBaseModel
    {
        /// <summary>
        /// Initializes a new instance of the UserModel class.
        /// If is empty.
        /// </summary>
        public UserModel() : base()
        {
            // Only IsEmpty is set, so every code of an empty user is null.
            IsEmpty = true;
        }

        /// <summary>
        /// Initializes a new instance of the UserModel class.
        /// </summary>
        /// <param name="row">The data row.</param>
        public UserModel(System.Data.DataRow row)
        {
            // Read through the indexer and ToString, so a DBNull column becomes an empty string,
            // not null.
            UserCode = row["cod_user"].ToString();
            UserDescription = row["des_user"].ToString();
            DepartmentCode1 = row["cod_reparto"].ToString();
            // DepartmentCode1 and DepartmentCode2 come from two separate columns and are never
            // merged.
            DepartmentCode2 = row["cod_department"].ToString();
            IsEmpty = false;
        }

        /// <summary>
        /// Gets or sets the user code.
        /// </summary>
        public string UserCode { get; set; }

        /// <summary>
        /// Gets or sets the user description.
        /// </summary>
        public string UserDescription { get; set; }

        /// <summary>
        /// Gets or sets the department 1 code.
        /// </summary>
        public string DepartmentCode1 { get; set; }

        /// <summary>
        /// Gets or sets the department 2 code.
        /// </summary>
        public string DepartmentCode2 { get; set; }
    }
}
