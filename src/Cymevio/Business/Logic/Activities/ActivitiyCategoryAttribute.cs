/*
 * Declares an attribute that tags a class with an ActivityCategory; several workflow activities in
 * this program use it to mark themselves as ActivityCategory.Common.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using Cymevio.Database.Provider;
using Cymevio.Framework.Data;
using Cymevio.Analytics.Framework;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace Cymevio.Business.Logic.Activities
{
    public class ActivitiyCategoryAttribute : Attribute
    {
        private ActivityCategory category;
        
        /// <summary>
        /// The constructor sets the value through the property, so the getter returns whatever
        /// category was passed.
        /// </summary>
        public ActivitiyCategoryAttribute(ActivityCategory category)
        {
            Category = category;
        }

        public ActivityCategory Category
        {
            get { return category; }
            set { category = value; }
        }
    }
}
