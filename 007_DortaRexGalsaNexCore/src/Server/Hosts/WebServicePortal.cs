/*
 * Serves the data portal over byte arrays. Each plain method reads a request object with
 * MobileFormatter, runs the matching SimpleDataPortal operation inside Guard and writes the
 * DataPortalResult back with MobileFormatter. The Compressed methods wrap the same calls in gzip
 * on both sides. The nested request classes are the mobile objects a client must send: each holds
 * an operation's arguments and registers them under fixed field names. Guard is shared with the
 * Remoting and Enterprise Services hosts.
 */
using System;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core.Server.Hosts
{
    /// <summary>
    /// The server side of the web service data portal: each method takes a MobileFormatter request
    /// (gzipped for the *Compressed ones), runs it and returns the serialized DataPortalResult. A
    /// failure goes back as the result's error data.
    /// </summary>
    public class WebServicePortal
    {
        /// <summary>
        /// SimpleDataPortal holds no fields, so one instance serves every request.
        /// </summary>
        private readonly SimpleDataPortal _portal = new SimpleDataPortal();

        /// <summary>
        /// Deserializing and the cast run outside Guard, so bad bytes or a request of another type
        /// throw to the caller instead of coming back as error data.
        /// </summary>
        public byte[] Create(byte[] requestData)
        {
            var request = (CreateRequest)MobileFormatter.Deserialize(requestData);
            // The result is serialized outside Guard too, so a ReturnObject that MobileFormatter
            // cannot write throws instead of becoming an error result.
            return MobileFormatter.Serialize(Guard(() => _portal.Create(request.ObjectType, request.Criteria, request.Context)));
        }

        public byte[] Fetch(byte[] requestData)
        {
            var request = (FetchRequest)MobileFormatter.Deserialize(requestData);
            return MobileFormatter.Serialize(Guard(() => _portal.Fetch(request.ObjectType, request.Criteria, request.Context)));
        }

        public byte[] Update(byte[] requestData)
        {
            var request = (UpdateRequest)MobileFormatter.Deserialize(requestData);
            return MobileFormatter.Serialize(Guard(() => _portal.Update(request.Object, request.Context)));
        }

        public byte[] Delete(byte[] requestData)
        {
            var request = (DeleteRequest)MobileFormatter.Deserialize(requestData);
            return MobileFormatter.Serialize(Guard(() => _portal.Delete(request.Criteria, request.Context)));
        }

        /// <summary>
        /// Decompresses the request, hands it to the uncompressed method and compresses that
        /// method's reply, so both directions are gzip.
        /// </summary>
        public byte[] CreateCompressed(byte[] requestData)
        {
            return GzipCompressionUtils.Compress(Create(GzipCompressionUtils.Decompress(requestData)));
        }

        public byte[] FetchCompressed(byte[] requestData)
        {
            return GzipCompressionUtils.Compress(Fetch(GzipCompressionUtils.Decompress(requestData)));
        }

        public byte[] UpdateCompressed(byte[] requestData)
        {
            return GzipCompressionUtils.Compress(Update(GzipCompressionUtils.Decompress(requestData)));
        }

        public byte[] DeleteCompressed(byte[] requestData)
        {
            return GzipCompressionUtils.Compress(Delete(GzipCompressionUtils.Decompress(requestData)));
        }

        /// <summary>
        /// Catches every exception from the call, so the reply is always a DataPortalResult; on
        /// failure ReturnObject is null and ErrorData describes the exception.
        /// </summary>
        internal static DataPortalResult Guard(Func<DataPortalResult> call)
        {
            try
            {
                return call();
            }
            catch (Exception ex)
            {
                // The exception reaching here from SimpleDataPortal is its DataPortalException,
                // whose inner exception is the DataPortal_ method's own.
                return new DataPortalResult(new ErrorInfo(ex));
            }
        }

        /// <summary>
        /// Arguments of a Create call. The context may be null, in which case SimpleDataPortal
        /// skips Apply and the access check.
        /// </summary>
        [Serializable]
        public class CreateRequest : MobileObject
        {
            private string _objectTypeName;
            private object _criteria;
            private DataPortalContext _context;

            /// <summary>
            /// For MobileFormatter, which creates the object first and then sets its fields through
            /// RegisterState.
            /// </summary>
            private CreateRequest() { }

            public CreateRequest(Type objectType, object criteria, DataPortalContext context)
            {
                // The type travels as its assembly-qualified name, a plain string, and is loaded
                // again on the server.
                _objectTypeName = objectType.AssemblyQualifiedName;
                _criteria = criteria;
                _context = context;
            }

            /// <summary>
            /// Loaded on each read; Type.GetType is told to throw when the assembly or type cannot
            /// be found.
            /// </summary>
            public Type ObjectType { get { return Type.GetType(_objectTypeName, true); } }
            public object Criteria { get { return _criteria; } }
            public DataPortalContext Context { get { return _context; } }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_objectTypeName", ref _objectTypeName, getState);
                GetOrSet(info, "_criteria", ref _criteria, getState);
                GetOrSet(info, "_context", ref _context, getState);
            }
        }

        /// <summary>
        /// Arguments of a Fetch call, kept the same way as CreateRequest.
        /// </summary>
        [Serializable]
        public class FetchRequest : MobileObject
        {
            private string _objectTypeName;
            private object _criteria;
            private DataPortalContext _context;

            private FetchRequest() { }

            public FetchRequest(Type objectType, object criteria, DataPortalContext context)
            {
                _objectTypeName = objectType.AssemblyQualifiedName;
                _criteria = criteria;
                _context = context;
            }

            public Type ObjectType { get { return Type.GetType(_objectTypeName, true); } }
            public object Criteria { get { return _criteria; } }
            public DataPortalContext Context { get { return _context; } }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_objectTypeName", ref _objectTypeName, getState);
                GetOrSet(info, "_criteria", ref _criteria, getState);
                GetOrSet(info, "_context", ref _context, getState);
            }
        }

        /// <summary>
        /// Arguments of an Update call. The object is encoded in full, children included, and
        /// SimpleDataPortal decides from its state which method runs.
        /// </summary>
        [Serializable]
        public class UpdateRequest : MobileObject
        {
            private object _object;
            private DataPortalContext _context;

            private UpdateRequest() { }

            public UpdateRequest(object obj, DataPortalContext context)
            {
                _object = obj;
                _context = context;
            }

            public object Object { get { return _object; } }
            public DataPortalContext Context { get { return _context; } }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_object", ref _object, getState);
                GetOrSet(info, "_context", ref _context, getState);
            }
        }

        /// <summary>
        /// Arguments of a Delete call. No type is sent; SimpleDataPortal works it out from the
        /// criteria.
        /// </summary>
        [Serializable]
        public class DeleteRequest : MobileObject
        {
            private object _criteria;
            private DataPortalContext _context;

            private DeleteRequest() { }

            public DeleteRequest(object criteria, DataPortalContext context)
            {
                _criteria = criteria;
                _context = context;
            }

            public object Criteria { get { return _criteria; } }
            public DataPortalContext Context { get { return _context; } }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                // These names must match between client and server, because reading sets a field
                // only when its name was written.
                base.RegisterState(info, getState);
                GetOrSet(info, "_criteria", ref _criteria, getState);
                GetOrSet(info, "_context", ref _context, getState);
            }
        }
    }
}
