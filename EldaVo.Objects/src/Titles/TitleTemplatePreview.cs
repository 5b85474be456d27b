/*
 * Pairs a Guid with a template name and displays as that name. Both values are settable
 * properties, so XML serialization can fill an instance made by the parameterless constructor.
 */
using System;

namespace EldaVo.Objects.Titles
{
    public class TitleTemplatePreview
    {
        private Guid objectId;
        private string templateName;

        public TitleTemplatePreview()
        {
          // empty constructor needed for Xml serialization
        }

        public TitleTemplatePreview(Guid objectId, string templateName)
        {
            this.objectId = objectId;
            this.templateName = templateName;
        }

        public Guid ObjectId
        {
            get
            {
                return objectId;
            }
            set
            {
                objectId = value;
            }
        }

        public string TemplateName
        {
            get
            {
                return templateName;
            }
            set
            {
                templateName = value;
            }
        }

        public override string ToString()
        {
            // Returns null when no template name was set, as after the parameterless constructor.
            return TemplateName;
        }


    }
}
