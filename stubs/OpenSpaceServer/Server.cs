// Replacement OpenSpace file service host: WCF ServiceHost (basicHttpBinding, 127.0.0.1) for the
// project's IDFFileService contract, plus the HTTP PUT/GET endpoints the upload and download
// requests hand out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Threading;
using MELRIRIA.OpenSpaceService;

namespace OpenSpaceServer
{
    public class Server : IDisposable
    {
        private ServiceHost m_Host;
        private HttpListener m_Files;
        private readonly string m_StoreFile;

        public FileService Service { get; private set; }

        public string ServiceAddress { get; private set; }

        public string FilesAddress { get; private set; }

        /// <param name="baseAddress">e.g. http://127.0.0.1:8731/</param>
        /// <param name="accounts">user name to password</param>
        /// <param name="storeFile">where the service's store is loaded from and saved to; null keeps it in memory only</param>
        public Server(string baseAddress, IDictionary<string, string> accounts, string storeFile = null)
        {
            m_StoreFile = storeFile;
            if (!baseAddress.EndsWith("/"))
                baseAddress += "/";
            ServiceAddress = baseAddress + "fileservices.svc";
            FilesAddress = baseAddress + "files/";
            Service = new FileService(accounts, FilesAddress);
        }

        public void Start()
        {
            if (m_StoreFile != null && File.Exists(m_StoreFile))
                Service.Load(m_StoreFile);
            m_Host = new ServiceHost(Service);
            var endpoint = m_Host.AddServiceEndpoint(typeof(IDFFileService), new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact }, ServiceAddress);
            endpoint.Behaviors.Add(new MessageHeaderBehavior());
            m_Host.Open();
            m_Files = new HttpListener();
            m_Files.Prefixes.Add(FilesAddress);
            m_Files.Start();
            new Thread(ServeFiles) { IsBackground = true }.Start();
        }

        private void ServeFiles()
        {
            while (m_Files.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_Files.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string id = context.Request.Url.AbsolutePath.Substring(context.Request.Url.AbsolutePath.LastIndexOf('/') + 1);
                try
                {
                    if (context.Request.HttpMethod == "PUT")
                    {
                        var content = new MemoryStream();
                        context.Request.InputStream.CopyTo(content);
                        context.Response.StatusCode = Service.PutContent(id, FilePart(content.ToArray(), context.Request.ContentType)) ? 200 : 404;
                    }
                    else if (context.Request.HttpMethod == "GET")
                    {
                        byte[] content = Service.GetContent(id);
                        if (content == null)
                            context.Response.StatusCode = 404;
                        else
                            context.Response.OutputStream.Write(content, 0, content.Length);
                    }
                    else
                        context.Response.StatusCode = 405;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        /// <summary>
        /// The file's bytes: WebClient.UploadFile sends the file as the one part of a
        /// multipart/form-data body; any other body is the file itself.
        /// </summary>
        private static byte[] FilePart(byte[] body, string contentType)
        {
            int boundaryAt = contentType == null ? -1 : contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (boundaryAt < 0)
                return body;
            var latin1 = System.Text.Encoding.GetEncoding(28591);
            string text = latin1.GetString(body);
            string boundary = "--" + contentType.Substring(boundaryAt + 9).Trim('"');
            int start = text.IndexOf("\r\n\r\n", text.IndexOf(boundary, StringComparison.Ordinal), StringComparison.Ordinal) + 4;
            int end = text.IndexOf("\r\n" + boundary, start, StringComparison.Ordinal);
            return latin1.GetBytes(text.Substring(start, end - start));
        }

        public void Dispose()
        {
            if (m_Files != null)
                m_Files.Close();
            if (m_Host != null && m_Host.State == CommunicationState.Opened)
            {
                m_Host.Close();
                if (m_StoreFile != null)
                    Service.Save(m_StoreFile);
            }
        }
    }
}
