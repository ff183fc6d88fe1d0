namespace AutoFtp.Control.Logging
{
    /// <summary>
    /// This is the XML-Structure of the log-file. </summary>
    /// <remarks>
    /// This is used for the XML-deserializing and setting the tags in the document.
    /// I know it looks ugly, but it doesn't have to parse a XML document, which actually would be slower.
    /// </remarks>
    public struct LogXmlStructure
    {
        public struct Events
        {
            public const string Uid = "Events";
            public const string AttLogName = "LogName";

            public struct Event
            {
                public const string Uid = "Event";
                public const string AttDate = "Date";
                public const string AttTime = "Time";
                public const string AttType = "Type";
                public const string AttSource = "Source";
                public const string AttEventId = "EventId";
                public const string AttCategory = "Category";
                public const string AttUser = "User";
                public const string AttDatabase = "Database";

                public struct Message
                {
                    public const string Uid = "Message";
                }
            }
        }
    }
}
