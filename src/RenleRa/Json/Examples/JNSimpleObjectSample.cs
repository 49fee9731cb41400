/*
 * Shows round trips of one model through Json.NET. JNSimpleObjectSample serializes it to a JSON
 * string and back. JNBsonSample writes it as BSON bytes in memory, logs them as Base64 and reads
 * them back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;

namespace RenleRa.Json.Examples
{
    public class JNSimpleObjectSample
    {
        public void Sample()
        {
            // Create a simple object model.
            JNSimpleObjectModel objectModel = new JNSimpleObjectModel()
            {
                IntValue = 5,
                FloatValue = 4.98f,
                StringValue = "Simple Object",
                IntList =  new List<int>(){ 4, 7, 25, 34},
                ObjectType = JNObjectType.BaseClass
            };
            
            // Serialize and Deserialize with JSON.NET
            string jsonString = JsonConvert.SerializeObject(objectModel);
            // Properties map by name, and ObjectType is written as a number because no enum
            // converter is set.
            JNSimpleObjectModel newModel = JsonConvert.DeserializeObject<JNSimpleObjectModel>(jsonString);

            // Logs 4, the number of values put in IntList.
            Debug.Log(newModel.IntList.Count);
        }
    }

    public class JNBsonSample
    {
        public void Sample()
        {
            // Synchronous example for Bson
            // Create a simple object model.
            JNSimpleObjectModel objectModel = new JNSimpleObjectModel()
            {
                IntValue = 5,
                FloatValue = 4.98f,
                StringValue = "Simple Object",
                IntList =  new List<int>(){ 4, 7, 25, 34},
                ObjectType = JNObjectType.BaseClass
            };

            byte[] data = new byte[] { };

            // Serialize the Object
            using (MemoryStream ms = new MemoryStream())
            {
                using (BsonWriter writer = new BsonWriter(ms))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Serialize(writer, objectModel);
                }

                // Taken after the writer's using block, so the BSON document is complete;
                // MemoryStream.ToArray works even after the stream is closed.
                data = ms.ToArray();

                // Show as a Base64 string.
                string base64String = Convert.ToBase64String(data);
                // Base64 makes the binary BSON readable in the log.
                Debug.Log(base64String);
            }


            JNSimpleObjectModel newModel;
            // Deserialize a Bson Object
            using (MemoryStream ms = new MemoryStream(data))
            using (BsonReader reader = new BsonReader(ms))
            {
                JsonSerializer serializer = new JsonSerializer();
                // Reads from a new stream over the same bytes, because the first one was disposed.
                newModel = serializer.Deserialize<JNSimpleObjectModel>(reader);
            }

            if (newModel != null)
            {
                Debug.Log(newModel.StringValue);
            }
        }
    }

    /// <summary>
    /// Plain data model that both samples serialize; its list and enum are handled without any
    /// attributes.
    /// </summary>
    public class JNSimpleObjectModel
    {
        public int IntValue { get; set; }
        public float FloatValue { get; set; }
        public string StringValue { get; set; }
        public List<int> IntList { get; set; }
        public JNObjectType ObjectType { get; set; }
    }

    /// <summary>
    /// Adds one string property on top of the base model.
    /// </summary>
    public class JNSubClassModel : JNSimpleObjectModel
    {
        public string SubClassStringValue {get;set;}
    }
}
