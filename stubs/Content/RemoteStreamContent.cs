// Stand-in for the Galralin framework.
using Microsoft.AspNetCore.Mvc;

namespace Ixtetor.Galralin.Content;

public interface IRemoteStreamContent;

public class RemoteStreamContent(Stream stream, string contentType) : FileStreamResult(stream, contentType), IRemoteStreamContent;
