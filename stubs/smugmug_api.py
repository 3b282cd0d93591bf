#!/usr/bin/env python3
"""Stand-in for SmugMug's 1.2.2 API server, written from the calls that Smugmug.Net makes.

It is not SmugMug's code: SmugMug's server can't be reached from here, so this small server answers
the library's tests and example on 127.0.0.1:18765. State is kept in memory, seeded from data.json
beside this file. GET /services/api/rest/1.2.2/?method=NAME&ARGS (or a POST of the ARGS, as an
upload comes) answers in the XML shapes that the library's classes read, and /services/api/json/1.2.2/
the same as JSON. A connection that begins with a TLS handshake is served over TLS with the
certificate given by --cert and --key (the password and hash logins come that way).
"""
import argparse
import base64
import binascii
import hashlib
import json
import os
import random
import re
import socket
import socketserver
import ssl
import string
import struct
import threading
import time
from http.server import BaseHTTPRequestHandler
from urllib.parse import parse_qs, urlsplit
from xml.sax.saxutils import escape, quoteattr

PORT = 18765


class Fault(Exception):
    def __init__(self, code, msg):
        Exception.__init__(self, msg)
        self.code = code
        self.msg = msg


class Text(object):
    """A value written as a child element's text (members without XmlAttribute)."""

    def __init__(self, value):
        self.value = value


class Items(object):
    """A collection whose items are written as elements named `name`."""

    def __init__(self, name, items):
        self.name = name
        self.items = list(items)


def scalar(value):
    if isinstance(value, bool):
        return 'true' if value else 'false'
    return str(value)


def to_xml(name, node):
    if isinstance(node, Items):
        return '<%s>%s</%s>' % (name, ''.join(to_xml(node.name, item) for item in node.items), name)
    nested = (dict, Items, Text)
    attrs = ''.join(' %s=%s' % (k, quoteattr(scalar(v)))
                    for k, v in node.items() if v is not None and not isinstance(v, nested))
    inner = ''.join('<%s>%s</%s>' % (k, escape(scalar(v.value)), k) if isinstance(v, Text) else to_xml(k, v)
                    for k, v in node.items() if isinstance(v, nested))
    return '<%s%s>%s</%s>' % (name, attrs, inner, name)


def to_json(node):
    if isinstance(node, Items):
        return [to_json(item) for item in node.items]
    if isinstance(node, dict):
        return dict((k, to_json(v)) for k, v in node.items() if v is not None)
    return node.value if isinstance(node, Text) else node


def json_answer(method, data):
    answer = {'stat': 'ok', 'method': method}
    if data is not None:
        answer[data[0]] = to_json(data[1])
    return json.dumps(answer, separators=(',', ':'))


def json_fault(method, fault):
    return json.dumps({'stat': 'fail', 'method': method, 'code': fault.code, 'msg': fault.msg}, separators=(',', ':'))


def xml_answer(method, data):
    body = '' if data is None else to_xml(*data)
    return '<?xml version="1.0" encoding="utf-8"?><rsp stat="ok"><method>%s</method>%s</rsp>' % (escape(method), body)


def xml_fault(method, fault):
    return '<?xml version="1.0" encoding="utf-8"?><rsp stat="fail"><err code="%d" msg=%s/></rsp>' % (
        fault.code, quoteattr(fault.msg))


# The album settings by the names the library sends them (its Album properties), with their types.
ALBUM = dict(
    Title=str, Description=str, Keywords=str, Geography=bool, Position=int, Header=bool, Clean=bool,
    Exif=bool, Filenames=bool, SortMethod=str, SortDirection=bool, SquareThumbs=bool, Password=str,
    PasswordHint=str, Public=bool, WorldSearchable=bool, SmugSearchable=bool, External=bool,
    Protected=bool, Watermarking=bool, HideOwner=bool, Larges=bool, XLarges=bool, X2Larges=bool,
    X3Larges=bool, Originals=bool, CanRank=bool, FriendEdit=bool, FamilyEdit=bool, Comments=bool,
    Share=bool, Printable=bool, DefaultColor=bool, ProofDays=int, Backprinting=str, UnsharpAmount=float,
    UnsharpRadius=float, UnsharpThreshold=float, UnsharpSigma=float)
# The album template settings (AlbumTemplate's properties); Template is a TemplateType name.
TEMPLATE = dict(
    AlbumTemplateName=str, Backprinting=str, CanRank=bool, Clean=bool, DefaultColor=bool, EXIF=bool,
    External=bool, FamilyEdit=bool, Filenames=bool, FriendEdit=bool, Geography=bool, Header=bool,
    HideOwner=bool, Larges=bool, Originals=bool, Password=str, PasswordHint=str, Printable=str,
    ProofDays=int, Protected=bool, Public=bool, Share=bool, SmugSearchable=bool, SortDirection=bool,
    SortMethod=str, SquareThumbs=bool, Template=str, UnsharpAmount=float, UnsharpRadius=float,
    UnsharpSigma=float, UnsharpThreshold=float, Watermarking=bool, WorldSearchable=bool, X2Larges=bool,
    X3Larges=bool, XLarges=bool)
# Ids that an album's settings take, and the nested object each one becomes.
ALBUM_REFS = [('CategoryID', 'Category', 'categories'), ('SubCategoryID', 'SubCategory', 'subcategories'),
              ('TemplateID', 'Template', 'styles'), ('ThemeID', 'Theme', 'themes'),
              ('CommunityID', 'Community', 'communities'), ('WatermarkID', 'Watermark', 'watermarks')]
IMAGE = dict(Caption=str, Keywords=str, Hidden=bool)
COUNTERS = ('Tiny', 'Thumb', 'Small', 'Medium', 'Large', 'XLarge', 'X2Large', 'X3Large', 'Original')
SIZES = (('Tiny', 'Ti'), ('Thumb', 'Th'), ('Small', 'S'), ('Medium', 'M'), ('Large', 'L'), ('XLarge', 'XL'),
         ('X2Large', 'X2'), ('X3Large', 'X3'), ('Original', 'O'))
PNG = b'\x89PNG\r\n\x1a\n'
SORT_KEYS = {'Caption': 'Caption', 'FileName': 'FileName', 'Date': 'Date', 'DateTime': 'Date',
             'DateTimeOriginal': 'Date'}


def parse(kind, name, text):
    try:
        if kind is bool:
            if text.lower() in ('true', 'false'):
                return text.lower() == 'true'
            raise ValueError(text)
        return kind(text)
    except ValueError:
        raise Fault(16, 'invalid data: ' + name)


def now():
    return time.strftime('%Y-%m-%d %H:%M:%S')


def by_id(items):
    return dict((item['id'], item) for item in items)


class State(object):
    def __init__(self, data):
        self.lock = threading.Lock()
        self.api_key = data['ApiKey']
        self.next_id = data['NextId']
        self.users = by_id(dict(u, family=[], friends=[]) for u in data['Users'])
        self.communities = by_id(data['Communities'])
        self.themes = by_id(data['Themes'])
        self.styles = by_id(data['Styles'])
        self.products = by_id(data['Products'])
        self.watermarks = by_id(data['Watermarks'])
        self.categories = by_id(data['Categories'])
        self.subcategories = by_id(data['SubCategories'])
        self.templates = {}
        self.sharegroups = {}
        self.prices = {}
        self.sessions = {}
        self.albums = {}
        self.images = {}
        for seed in data['Albums']:
            album = self.new_album(seed['owner'], seed['Title'], seed['id'], seed['Key'])
            album.update(Category=seed.get('Category'), SubCategory=seed.get('SubCategory'))
            for image in seed['Images']:
                self.images[image['id']] = dict(image, album=album['id'], owner=album['owner'])
                album['images'].append(image['id'])

    def new_id(self):
        self.next_id += 1
        return self.next_id

    def new_key(self):
        return ''.join(random.choice(string.ascii_letters + string.digits) for _ in range(6))

    def new_album(self, owner, title, album_id=None, key=None):
        album = dict((name, kind()) for name, kind in ALBUM.items())
        album.update(id=album_id or self.new_id(), Key=key or self.new_key(), owner=owner, Title=title,
                     SortMethod='Position', LastUpdated=now(), images=[])
        album.update((ref, None) for _, ref, _ in ALBUM_REFS)
        self.albums[album['id']] = album
        return album


class Call(object):
    """One request: its arguments and the session's user, with the lookups the methods share."""

    def __init__(self, state, args, host):
        self.state = state
        self.args = args
        self.host = host
        self.user = None

    def req(self, name, kind=str):
        if not self.args.get(name):
            raise Fault(22, 'missing required parameter: ' + name)
        return parse(kind, name, self.args[name])

    def opt(self, name, kind=str):
        return parse(kind, name, self.args[name]) if self.args.get(name) else None

    def me(self):
        if self.user is None:
            raise Fault(1, 'invalid login: this session is anonymous')
        return self.user

    def user_by_nickname(self, name, required=False):
        nickname = self.req(name) if required else self.opt(name)
        if nickname is None:
            return self.me()
        for user in self.state.users.values():
            if user['NickName'] == nickname:
                return user
        raise Fault(4, 'invalid user: ' + nickname)

    def find(self, table, name, own=False):
        """The record of `table` whose id the argument `name` gives; with own, one of the user's."""
        record = getattr(self.state, table).get(self.req(name, int))
        if record is None or own and record['owner'] != self.me()['id']:
            raise Fault(16, 'invalid data: ' + name)
        return record

    def check_key(self, record, name):
        if self.req(name) != record['Key']:
            raise Fault(16, 'invalid data: ' + name)
        return record

    def apply(self, record, fields):
        for name, kind in fields.items():
            if name in self.args:
                record[name] = parse(kind, name, self.args[name])
        record['LastUpdated'] = now()


METHODS = {}


def method(name, session=True):
    def register(function):
        METHODS[name] = (function, session)
        return function
    return register


def answer(state, name, args, host, protocol):
    """The answer to one call, as XML or as JSON."""
    ok, fail = (json_answer, json_fault) if protocol == 'json' else (xml_answer, xml_fault)
    try:
        if name not in METHODS:
            raise Fault(17, 'invalid method')
        function, session = METHODS[name]
        with state.lock:
            call = Call(state, args, host)
            if session:
                session_id = call.req('SessionID')
                if session_id not in state.sessions:
                    raise Fault(3, 'invalid session')
                call.user = state.users.get(state.sessions[session_id])
            return ok(name, function(call))
    except Fault as fault:
        return fail(name, fault)


def named(record):
    return None if record is None else {'id': record['id'], 'Name': record['Name']}


def album_node(state, album, images=False):
    node = {'id': album['id'], 'Key': album['Key']}
    node.update(('EXIF' if name == 'Exif' else name, album[name]) for name in ALBUM)
    node.update(ImageCount=len(album['images']), LastUpdated=album['LastUpdated'])
    for _, ref, table in ALBUM_REFS:
        record = getattr(state, table).get(album[ref])
        node[ref] = {'id': record['id']} if ref == 'Watermark' and record else named(record)
    if images:
        node['Images'] = Items('Image', [image_node(state, image_id) for image_id in album['images']])
    return node


def image_node(state, image_id):
    image = state.images[image_id]
    node = dict((k, v) for k, v in image.items() if k[0].isupper() and k != 'SourceURL')
    node.update(id=image_id, Position=state.albums[image['album']]['images'].index(image_id) + 1)
    return node


def login_node(state, user):
    session_id = ''.join(random.choice('0123456789abcdef') for _ in range(32))
    state.sessions[session_id] = user and user['id']
    node = {'Session': {'id': session_id}}
    if user:
        node.update(AccountType=user['AccountType'], PasswordHash=user['PasswordHash'], FileSizeLimit=524288000,
                    SmugVault=False, User={'id': user['id'], 'NickName': user['NickName'],
                                           'DisplayName': user['DisplayName']})
    return 'Login', node


def check_api_key(call):
    if call.req('ApiKey') != call.state.api_key:
        raise Fault(18, 'invalid API key')


# smugmug.login.*, smugmug.logout

@method('smugmug.login.anonymously', session=False)
def login_anonymously(call):
    check_api_key(call)
    return login_node(call.state, None)


@method('smugmug.login.withPassword', session=False)
def login_with_password(call):
    check_api_key(call)
    email, password = call.req('EmailAddress'), call.req('Password')
    for user in call.state.users.values():
        if user['EmailAddress'] == email and user['Password'] == password:
            return login_node(call.state, user)
    raise Fault(1, 'invalid login')


@method('smugmug.login.withHash', session=False)
def login_with_hash(call):
    check_api_key(call)
    user = call.state.users.get(call.req('UserID', int))
    if user is None or user['PasswordHash'] != call.req('PasswordHash'):
        raise Fault(1, 'invalid login')
    return login_node(call.state, user)


@method('smugmug.logout')
def logout(call):
    del call.state.sessions[call.args['SessionID']]


# smugmug.albums.*

@method('smugmug.albums.get')
def albums_get(call):
    user = call.user_by_nickname('Nickname')
    albums = [a for a in call.state.albums.values() if a['owner'] == user['id']]
    return 'Albums', Items('Album', [album_node(call.state, a) for a in albums])


@method('smugmug.albums.getInfo')
def albums_get_info(call):
    album = call.check_key(call.find('albums', 'AlbumID'), 'AlbumKey')
    return 'Album', album_node(call.state, album)


def apply_album_settings(call, album):
    call.apply(album, ALBUM)
    for arg, ref, table in ALBUM_REFS:
        if arg in call.args:
            album[ref] = call.find(table, arg, own=table.endswith('categories'))['id']


@method('smugmug.albums.create')
def albums_create(call):
    album = call.state.new_album(call.me()['id'], call.req('Title'))
    try:
        apply_album_settings(call, album)
    except Fault:
        del call.state.albums[album['id']]
        raise
    return 'Album', {'id': album['id'], 'Key': album['Key']}


@method('smugmug.albums.changeSettings')
def albums_change_settings(call):
    apply_album_settings(call, call.find('albums', 'AlbumID', own=True))


@method('smugmug.albums.delete')
def albums_delete(call):
    album = call.find('albums', 'AlbumID', own=True)
    for image_id in album['images']:
        del call.state.images[image_id]
    del call.state.albums[album['id']]
    for group in call.state.sharegroups.values():
        if album['id'] in group['albums']:
            group['albums'].remove(album['id'])


@method('smugmug.albums.reSort')
def albums_re_sort(call):
    album = call.find('albums', 'AlbumID', own=True)
    if album['SortMethod'] != 'Position' and album['SortMethod'] not in SORT_KEYS:
        raise Fault(16, 'invalid data: SortMethod')
    field = SORT_KEYS.get(album['SortMethod'])
    if field:
        album['images'].sort(key=lambda image_id: call.state.images[image_id].get(field) or '')
    if album['SortDirection']:
        album['images'].reverse()


@method('smugmug.albums.getStats')
def albums_get_stats(call):
    album = call.find('albums', 'AlbumID', own=True)
    check_month(call, True)
    return 'Album', album_stats(call.state, album, call.opt('Heavy', bool))


def check_month(call, required):
    month = call.req('Month', int) if required else call.opt('Month', int)
    if month is not None and not 1 <= month <= 12:
        raise Fault(16, 'invalid data: Month')
    if required:
        call.req('Year', int)


def image_stats(image):
    node = dict((counter, 0) for counter in COUNTERS)
    node.update(id=image['id'], Bytes=image['Size'])
    return node


def album_stats(state, album, heavy):
    """AlbumStats: its members are elements. Nothing is viewed here, so the counters stay 0."""
    images = [state.images[image_id] for image_id in album['images']]
    node = dict((name, Text(0)) for name in COUNTERS + ('Video320', 'Video640', 'Video960', 'Video1280'))
    node.update(id=Text(album['id']), Bytes=Text(sum(image['Size'] for image in images)))
    if heavy:
        node['Images'] = Items('Image', [image_stats(image) for image in images])
    return node


@method('smugmug.albums.applyWatermark')
def albums_apply_watermark(call):
    album = call.find('albums', 'AlbumID', own=True)
    album.update(Watermarking=True, Watermark=call.find('watermarks', 'WatermarkID')['id'])


@method('smugmug.albums.removeWatermark')
def albums_remove_watermark(call):
    call.find('albums', 'AlbumID', own=True).update(Watermarking=False, Watermark=None)


# smugmug.images.*

@method('smugmug.images.get')
def images_get(call):
    album = call.check_key(call.find('albums', 'AlbumID'), 'AlbumKey')
    return 'Album', {'id': album['id'], 'Key': album['Key'], 'ImageCount': len(album['images']),
                     'Images': Items('Image', [image_node(call.state, i) for i in album['images']])}


@method('smugmug.images.getInfo')
def images_get_info(call):
    image = call.check_key(call.find('images', 'ImageID'), 'ImageKey')
    return 'Image', image_node(call.state, image['id'])


@method('smugmug.images.getEXIF')
def images_get_exif(call):
    image = call.check_key(call.find('images', 'ImageID'), 'ImageKey')
    return 'Image', dict((k, image.get(k)) for k in ('id', 'Key', 'Date', 'Latitude', 'Longitude', 'Altitude'))


@method('smugmug.images.getURLs')
def images_get_urls(call):
    state, image = call.state, call.check_key(call.find('images', 'ImageID'), 'ImageKey')
    album = state.albums[image['album']]
    template = call.opt('TemplateID', int)
    if template is not None and template not in state.styles:
        raise Fault(16, 'invalid data: TemplateID')
    base = 'http://%s/%s' % (call.host, state.users[album['owner']]['NickName'])
    photo = '%s/photos/%d_%s-%%s.%s' % (base, image['id'], image['Key'],
                                       os.path.splitext(image['FileName'])[1][1:].lower() or 'jpg')
    node = dict((size + 'URL', photo % suffix) for size, suffix in SIZES)
    node.update(id=image['id'], Key=image['Key'], AlbumURL='%s/gallery/%d_%s/%d/%d_%s' % (
        base, album['id'], album['Key'], template or album['Template'] or 0, image['id'], image['Key']))
    if image.get('SourceURL'):
        node['OriginalURL'] = image['SourceURL']
    return 'Image', node


@method('smugmug.images.changePosition')
def images_change_position(call):
    image = call.find('images', 'ImageID', own=True)
    images = call.state.albums[image['album']]['images']
    position = call.req('Position', int)
    if not 1 <= position <= len(images):
        raise Fault(16, 'invalid data: Position')
    images.remove(image['id'])
    images.insert(position - 1, image['id'])


@method('smugmug.images.changeSettings')
def images_change_settings(call):
    image = call.find('images', 'ImageID', own=True)
    if 'AlbumID' in call.args:
        album = call.find('albums', 'AlbumID', own=True)
        call.state.albums[image['album']]['images'].remove(image['id'])
        album['images'].append(image['id'])
        image['album'] = album['id']
    call.apply(image, IMAGE)


def image_area(call):
    """The image and the Width, Height, X and Y of an area that must lie inside it."""
    image = call.find('images', 'ImageID', own=True)
    width, height, x, y = [call.req(name, int) for name in ('Width', 'Height', 'X', 'Y')]
    if width <= 0 or height <= 0 or x < 0 or y < 0 or x + width > image['Width'] or y + height > image['Height']:
        raise Fault(16, 'invalid data: the area is outside the image')
    return image, width, height, x, y


@method('smugmug.images.crop')
def images_crop(call):
    image, width, height, _, _ = image_area(call)
    image.update(Width=width, Height=height, LastUpdated=now())


@method('smugmug.images.zoomThumbnail')
def images_zoom_thumbnail(call):
    image, width, height, x, y = image_area(call)
    image['thumbnail'] = (x, y, width, height)


@method('smugmug.images.rotate')
def images_rotate(call):
    image = call.find('images', 'ImageID', own=True)
    degrees = call.req('Degrees', int)
    if degrees not in (0, 90, 180, 270):
        raise Fault(16, 'invalid data: Degrees')
    if degrees in (90, 270):
        image.update(Width=image['Height'], Height=image['Width'])
    image['LastUpdated'] = now()


@method('smugmug.images.delete')
def images_delete(call):
    image = call.find('images', 'ImageID', own=True)
    call.state.albums[image['album']]['images'].remove(image['id'])
    del call.state.images[image['id']]


@method('smugmug.images.applyWatermark')
def images_apply_watermark(call):
    call.find('images', 'ImageID', own=True)['watermark'] = call.find('watermarks', 'WatermarkID')['id']


@method('smugmug.images.removeWatermark')
def images_remove_watermark(call):
    call.find('images', 'ImageID', own=True)['watermark'] = None


@method('smugmug.images.getStats')
def images_get_stats(call):
    image = call.find('images', 'ImageID', own=True)
    check_month(call, False)
    return 'Image', image_stats(image)


def new_image(call, file_name, size, md5sum, **extra):
    album = call.find('albums', 'AlbumID', own=True)
    image = dict(extra, id=call.state.new_id(), Key=call.state.new_key(), album=album['id'], owner=album['owner'],
                 FileName=file_name, Caption=call.opt('Caption') or '', Keywords=call.opt('Keywords') or '',
                 Date=now(), LastUpdated=now(), Serial=0, Hidden=False, Size=size, MD5Sum=md5sum)
    image.setdefault('Format', os.path.splitext(file_name)[1][1:].upper())
    call.state.images[image['id']] = image
    album['images'].append(image['id'])
    return 'Image', {'id': image['id'], 'Key': image['Key']}


@method('smugmug.images.upload')
def images_upload(call):
    try:
        data = base64.b64decode(call.req('Data'), validate=True)
    except binascii.Error:
        raise Fault(16, 'invalid data: Data')
    md5sum = hashlib.md5(data).hexdigest()
    if call.req('ByteCount', int) != len(data) or call.req('MD5Sum').lower() != md5sum:
        raise Fault(16, 'invalid data: ByteCount and MD5Sum do not match the data')
    extra = {'Width': 0, 'Height': 0}
    if data.startswith(PNG) and data[12:16] == b'IHDR':
        width, height = struct.unpack('>II', data[16:24])
        extra.update(Width=width, Height=height, Format='PNG')
    return new_image(call, call.req('FileName'), len(data), md5sum, **extra)


@method('smugmug.images.uploadFromURL')
def images_upload_from_url(call):
    url = call.req('URL')
    return new_image(call, urlsplit(url).path.rsplit('/', 1)[-1], call.opt('ByteCount', int) or 0,
                     call.opt('MD5Sum') or '', SourceURL=url, Width=0, Height=0)


@method('smugmug.images.getPricing')
def images_get_pricing(call):
    state, image = call.state, call.find('images', 'ImageID', own=True)
    levels = [state.prices.get(key, {}) for key in
              (('image', image['id']), ('album', image['album']), ('portfolio', image['owner']))]
    return 'Products', Items('Product', [
        product_node(p, next((prices[p['id']] for prices in levels if p['id'] in prices), p['Retail']))
        for p in state.products.values()])


# smugmug.products.*, smugmug.propricing.*

def product_node(product, price):
    return {'id': product['id'], 'Name': product['Name'], 'Type': product['Type'],
            'Wholesale': product['Wholesale'], 'Retail': price, 'Profit': round(price - product['Wholesale'], 2)}


@method('smugmug.products.get')
def products_get(call):
    return 'Products', Items('Product', [product_node(p, p['Retail']) for p in call.state.products.values()])


def pricing(level, target):
    """smugmug.propricing.getLEVEL and setLEVEL: prices kept per target and product."""
    def products(call):
        product_id, product_type = call.opt('ProductID', int), call.opt('ProductType')
        if product_id is not None and product_id not in call.state.products:
            raise Fault(16, 'invalid data: ProductID')
        return [p for p in call.state.products.values()
                if product_id in (None, p['id']) and product_type in (None, p['Type'])]

    def get(call):
        prices = call.state.prices.get((level, target(call)), {})
        return 'Products', Items('Product', [product_node(p, prices[p['id']])
                                             for p in products(call) if p['id'] in prices])

    def set_prices(call):
        key, price, chosen = (level, target(call)), call.req('Price', float), products(call)
        if price < 0 or not chosen:
            raise Fault(16, 'invalid data: no product at that price')
        call.state.prices.setdefault(key, {}).update((p['id'], price) for p in chosen)

    name = level[0].upper() + level[1:]
    method('smugmug.propricing.get' + name)(get)
    method('smugmug.propricing.set' + name)(set_prices)


pricing('album', lambda call: call.find('albums', 'AlbumID', own=True)['id'])
pricing('image', lambda call: call.find('images', 'ImageID', own=True)['id'])
pricing('portfolio', lambda call: call.me()['id'])


# smugmug.sharegroups.*

def sharegroup_node(call, group, albums):
    node = dict((k, group[k]) for k in ('id', 'Tag', 'Name', 'Description'))
    node.update(AlbumCount=len(group['albums']), URL='http://%s/share/%s' % (call.host, group['Tag']))
    if albums:
        node['Albums'] = Items('Album', [album_node(call.state, call.state.albums[a]) for a in group['albums']])
    return node


@method('smugmug.sharegroups.create')
def sharegroups_create(call):
    group = dict(id=call.state.new_id(), owner=call.me()['id'], Name=call.req('Name'),
                 Description=call.opt('Description') or '', albums=[])
    group['Tag'] = re.sub('[^a-z0-9]', '', group['Name'].lower()) or 'group'
    if any(g['Tag'] == group['Tag'] for g in call.state.sharegroups.values()):
        group['Tag'] += str(group['id'])
    call.state.sharegroups[group['id']] = group
    return 'ShareGroup', {'id': group['id'], 'Tag': group['Tag']}


@method('smugmug.sharegroups.get')
def sharegroups_get(call):
    heavy = call.opt('Heavy', bool)
    return 'ShareGroups', Items('ShareGroup', [sharegroup_node(call, g, heavy) for g in call.state.sharegroups.values()
                                               if g['owner'] == call.me()['id']])


@method('smugmug.sharegroups.getInfo')
def sharegroups_get_info(call):
    return 'ShareGroup', sharegroup_node(call, call.find('sharegroups', 'ShareGroupID', own=True), True)


@method('smugmug.sharegroups.getAlbums')
def sharegroups_get_albums(call):
    tag = call.req('ShareGroupTag')
    for group in call.state.sharegroups.values():
        if group['Tag'] == tag:
            return 'Albums', sharegroup_node(call, group, True)['Albums']
    raise Fault(16, 'invalid data: ShareGroupTag')


@method('smugmug.sharegroups.addAlbum')
def sharegroups_add_album(call):
    group, album = call.find('sharegroups', 'ShareGroupID', own=True), call.find('albums', 'AlbumID', own=True)
    if album['id'] not in group['albums']:
        group['albums'].append(album['id'])


@method('smugmug.sharegroups.removeAlbum')
def sharegroups_remove_album(call):
    group, album = call.find('sharegroups', 'ShareGroupID', own=True), call.find('albums', 'AlbumID', own=True)
    if album['id'] not in group['albums']:
        raise Fault(16, 'invalid data: AlbumID')
    group['albums'].remove(album['id'])


@method('smugmug.sharegroups.delete')
def sharegroups_delete(call):
    del call.state.sharegroups[call.find('sharegroups', 'ShareGroupID', own=True)['id']]


# smugmug.albumtemplates.*

def template_node(template):
    node = dict((name, template[name]) for name in TEMPLATE)
    node.update(id=template['id'], Template=Text(template['Template']))
    return node


def apply_template_settings(call, template):
    call.apply(template, TEMPLATE)
    if template['Template'] not in [style['Name'] for style in call.state.styles.values()]:
        raise Fault(16, 'invalid data: Template')


@method('smugmug.albumtemplates.get')
def albumtemplates_get(call):
    templates = [t for t in call.state.templates.values() if t['owner'] == call.me()['id']]
    return 'AlbumTemplates', Items('AlbumTemplate', [template_node(t) for t in templates])


@method('smugmug.albumtemplates.create')
def albumtemplates_create(call):
    template = dict((name, kind()) for name, kind in TEMPLATE.items())
    template.update(id=call.state.new_id(), owner=call.me()['id'], Template='ViewerChoice',
                    AlbumTemplateName=call.req('AlbumTemplateName'))
    apply_template_settings(call, template)
    call.state.templates[template['id']] = template
    return 'AlbumTemplate', {'id': template['id']}


@method('smugmug.albumtemplates.changeSettings')
def albumtemplates_change_settings(call):
    template = call.find('templates', 'AlbumTemplateID', own=True)
    changed = dict(template)
    apply_template_settings(call, changed)
    template.update(changed)


@method('smugmug.albumtemplates.delete')
def albumtemplates_delete(call):
    del call.state.templates[call.find('templates', 'AlbumTemplateID', own=True)['id']]


# smugmug.categories.*, smugmug.subcategories.*

def categories_of(call, table):
    user = call.user_by_nickname('Nickname')
    return 'Categories', Items('Category', [named(c) for c in getattr(call.state, table).values()
                                            if c['owner'] == user['id']])


def category_create(call, table, **extra):
    category = dict(extra, id=call.state.new_id(), Name=call.req('Name'), owner=call.me()['id'])
    getattr(call.state, table)[category['id']] = category
    return 'Category', named(category)


def category_delete(call, table, ref):
    category = call.find(table, 'CategoryID', own=True)
    del getattr(call.state, table)[category['id']]
    for album in call.state.albums.values():
        if album[ref] == category['id']:
            album[ref] = None
    return category


@method('smugmug.categories.get')
def categories_get(call):
    return categories_of(call, 'categories')


@method('smugmug.categories.create')
def categories_create(call):
    return category_create(call, 'categories')


@method('smugmug.categories.rename')
def categories_rename(call):
    call.find('categories', 'CategoryID', own=True)['Name'] = call.req('Name')


@method('smugmug.categories.delete')
def categories_delete(call):
    category = category_delete(call, 'categories', 'Category')
    for sub in call.state.subcategories.values():
        if sub['Category'] == category['id']:
            sub['Category'] = None


@method('smugmug.subcategories.get')
def subcategories_get(call):
    return categories_of(call, 'subcategories')


@method('smugmug.subcategories.create')
def subcategories_create(call):
    return category_create(call, 'subcategories', Category=call.find('categories', 'CategoryID', own=True)['id'])


@method('smugmug.subcategories.rename')
def subcategories_rename(call):
    call.find('subcategories', 'CategoryID', own=True)['Name'] = call.req('Name')


@method('smugmug.subcategories.delete')
def subcategories_delete(call):
    category_delete(call, 'subcategories', 'SubCategory')


# smugmug.communities.*, smugmug.styles.*, smugmug.themes.*

@method('smugmug.communities.get')
def communities_get(call):
    return 'Communities', Items('Community', [named(c) for c in call.state.communities.values()])


@method('smugmug.styles.get', session=False)
def styles_get(call):
    return 'Templates', Items('Template', [named(s) for s in call.state.styles.values()])


@method('smugmug.themes.get')
def themes_get(call):
    return 'Themes', Items('Theme', [named(t) for t in call.state.themes.values()])


# smugmug.family.*, smugmug.friends.*

def people(kind, collection, item):
    def get(call):
        return collection, Items(item, [
            {'NickName': u['NickName'], 'DisplayName': u['DisplayName'],
             'URL': 'http://%s/%s' % (call.host, u['NickName'])}
            for u in (call.state.users[i] for i in call.me()[kind])])

    def add(call):
        user = call.user_by_nickname('Nickname', True)
        if user['id'] not in call.me()[kind]:
            call.me()[kind].append(user['id'])

    def remove(call):
        user = call.user_by_nickname('Nickname', True)
        if user['id'] not in call.me()[kind]:
            raise Fault(16, 'invalid data: Nickname')
        call.me()[kind].remove(user['id'])

    def remove_all(call):
        del call.me()[kind][:]

    prefix = 'smugmug.%s.' % kind
    for name, function in (('get', get), ('add', add), ('remove', remove), ('removeAll', remove_all)):
        method(prefix + name)(function)


people('family', 'Family', 'Family')
people('friends', 'Friends', 'Friend')


# smugmug.users.*

@method('smugmug.users.getDisplayName')
def users_get_display_name(call):
    user = call.user_by_nickname('Nickname', True)
    return 'User', {'id': user['id'], 'NickName': user['NickName'], 'DisplayName': user['DisplayName']}


@method('smugmug.users.getTransferStats')
def users_get_transfer_stats(call):
    check_month(call, True)
    return 'Albums', Items('Album', [album_stats(call.state, a, True) for a in call.state.albums.values()
                                     if a['owner'] == call.me()['id']])


@method('smugmug.users.getTree')
def users_get_tree(call):
    state, user = call.state, call.user_by_nickname('Nickname')

    def albums(test):
        return Items('Album', [album_node(state, a) for a in state.albums.values()
                               if a['owner'] == user['id'] and test(a)])

    tree = []
    for category in (c for c in state.categories.values() if c['owner'] == user['id']):
        node = named(category)
        node['Albums'] = albums(lambda a: a['Category'] == category['id'] and a['SubCategory'] is None)
        node['SubCategories'] = Items('SubCategory', [
            dict(named(sub), Albums=albums(lambda a: a['SubCategory'] == sub['id']))
            for sub in state.subcategories.values() if sub['Category'] == category['id']])
        tree.append(node)
    return 'Categories', Items('Category', tree)


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def setup(self):
        # A TLS handshake begins with 0x16: such a connection is served over TLS.
        if self.request.recv(1, socket.MSG_PEEK) == b'\x16':
            self.request = self.server.tls.wrap_socket(self.request, server_side=True)
        BaseHTTPRequestHandler.setup(self)

    def do_GET(self):
        url = urlsplit(self.path)
        path = re.match(r'/services/api/(rest|json)/1\.2\.2/$', url.path)
        if not path:
            self.send_error(404)
            return
        query = url.query
        length = int(self.headers.get('Content-Length') or 0)
        if length:  # a posted form, as the client sends an upload
            query += '&' + self.rfile.read(length).decode('ascii')
        args = dict((k, v[-1]) for k, v in parse_qs(query, keep_blank_values=True).items())
        body = answer(self.server.state, args.pop('method', ''), args, self.headers.get('Host', 'localhost'),
                      path.group(1))
        data = body.encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'application/json' if path.group(1) == 'json' else 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    do_POST = do_GET

    def log_message(self, format, *args):
        pass


class Server(socketserver.ThreadingMixIn, socketserver.TCPServer):
    allow_reuse_address = True
    daemon_threads = True
    request_queue_size = 64


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument('--cert', required=True)
    parser.add_argument('--key', required=True)
    parser.add_argument('--port', type=int, default=PORT)
    options = parser.parse_args()
    with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), 'data.json')) as f:
        state = State(json.load(f))
    server = Server(('127.0.0.1', options.port), Handler)
    server.state = state
    server.tls = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
    server.tls.load_cert_chain(options.cert, options.key)
    server.serve_forever()


if __name__ == '__main__':
    main()
